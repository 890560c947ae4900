/*
 * Carries one report's condition definition: the owning analysis report guid, condition text,
 * group condition, bill state, a group-sum flag and which dates show.
 * ReportFilterEntity.CreateReportConditDefine builds it from a data row and maps DBNull flags to
 * false or 0.
 */
namespace ERP.Win.ReportFilter
{
    using System;

    /// <summary>
    /// Marked serializable so instances can go through serialization; any field added must also be
    /// serializable.
    /// </summary>
    [Serializable]
    internal class ReportConditDefine
    {
        /// <summary>
        /// Filled from the row's AnalyseReportGuid column.
        /// </summary>
        private string analseReportGuid;
        private string conditDefine;
        /// <summary>
        /// False when the IsGroupSum column is DBNull.
        /// </summary>
        private bool isGroupSum;
        private string guid;
        private string groupCondit;
        private string billState;
        /// <summary>
        /// An int rather than a bool; the factory stores 0 when the column is DBNull and otherwise
        /// Convert.ToInt32 of the value.
        /// </summary>
        private int isDateVisible;
        /// <summary>
        /// This and the two flags below come from the ShowBillDate, ShowAuditingDate and ShowOKDate
        /// columns and default to false on DBNull.
        /// </summary>
        private bool isShowBillDate;
        private bool isShowAuditingDate;
        private bool isShowOKDate;

        public string AnalseReportGuid
        {
            get
            {
                return this.analseReportGuid;
            }
            set
            {
                this.analseReportGuid = value;
            }
        }

        public string ConditDefine
        {
            get
            {
                return this.conditDefine;
            }
            set
            {
                this.conditDefine = value;
            }
        }

        public string GroupCondit
        {
            get
            {
                return this.groupCondit;
            }
            set
            {
                this.groupCondit = value;
            }
        }

        public string BillState
        {
            get
            {
                return this.billState;
            }
            set
            {
                this.billState = value;
            }
        }

        public bool IsGroupSum
        {
            get
            {
                return this.isGroupSum;
            }
            set
            {
                this.isGroupSum = value;
            }
        }

        public string Guid
        {
            get
            {
                return this.guid;
            }
            set
            {
                this.guid = value;
            }
        }

        public int IsDateVisible
        {
            get
            {
                return this.isDateVisible;
            }
            set
            {
                this.isDateVisible = value;
            }
        }

        public bool IsShowBillDate
        {
            get
            {
                return this.isShowBillDate;
            }
            set
            {
                this.isShowBillDate = value;
            }
        }

        public bool IsShowAuditingDate
        {
            get
            {
                return this.isShowAuditingDate;
            }
            set
            {
                this.isShowAuditingDate = value;
            }
        }

        public bool IsShowOKDate
        {
            get
            {
                return this.isShowOKDate;
            }
            set
            {
                this.isShowOKDate = value;
            }
        }

        /// <summary>
        /// Parameterless constructor used by the object initializer in CreateReportConditDefine.
        /// </summary>
        public ReportConditDefine()
        {
        }
    }
}
