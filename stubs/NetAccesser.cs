// Stand-in for the framework's Romens.RCP.NET remote accesser. The remote transport is replaced:
// FacadeURL is the path of the server stand-in's SQLite file, and DoPostBack calls the facade's
// method on the server stand-in (stubs/Server) in-process.
namespace Romens.RCP.NET
{
    using System;
    using System.Reflection;

    public enum emLinkType
    {
        RemotingTcp
    }

    public class NetAccesser
    {
        private string facadeURL;
        private emLinkType linkType;
        private bool hasError = false;
        private Exception error = null;

        public NetAccesser(string FacadeURL, emLinkType LinkType)
        {
            this.facadeURL = FacadeURL;
            this.linkType = LinkType;
        }

        public bool HasError
        {
            get { return this.hasError; }
        }

        public Exception Error
        {
            get { return this.error; }
        }

        public object DoPostBack(string facadeName, string userGuid, string methodName, object param)
        {
            return this.DoPostBack(facadeName, userGuid, methodName, param, 0, true);
        }

        /// <summary>
        /// 调用服务端门面方法;失败时设置HasError和Error并返回null
        /// </summary>
        public object DoPostBack(string facadeName, string userGuid, string methodName, object param, int timeout, bool isZip)
        {
            this.hasError = false;
            this.error = null;
            try
            {
                Type facadeType = Type.GetType("Romens.RCP.NET." + facadeName + "Facade", true);
                MethodInfo method = facadeType.GetMethod(methodName);
                if (method == null)
                {
                    throw new MissingMethodException(facadeName, methodName);
                }
                using (ServerDatabase db = new ServerDatabase(this.facadeURL))
                {
                    object facade = Activator.CreateInstance(facadeType, db, userGuid);
                    object result = method.Invoke(facade, new object[] { param });
                    db.Commit();
                    return result;
                }
            }
            catch (Exception err)
            {
                this.hasError = true;
                this.error = (err is TargetInvocationException && err.InnerException != null) ? err.InnerException : err;
                return null;
            }
        }
    }
}
