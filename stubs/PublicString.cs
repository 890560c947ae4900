// Stand-in for the framework's Romens.Common.PublicString: the session's user and operator.
namespace Romens.Common
{
    public class PublicString
    {
        /// <summary>
        /// 当前会话用户,随每次调用发送
        /// </summary>
        public static string UserGuid = string.Empty;

        /// <summary>
        /// 当前操作员
        /// </summary>
        public static OperatorInfo OperatorInfo = new OperatorInfo();
    }

    public class OperatorInfo
    {
        public string userGuid = string.Empty;
    }
}
