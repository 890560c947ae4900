/*
 * Holds one analysis report's code, name, guid, filter text and two SQL strings as plain get/set
 * properties with no validation; ReportFilterEntity.CreateAnalyseReport fills it from a data row.
 */
namespace ERP.Win.ReportFilter
{
    using System;

    internal class AnalyseReport
    {
        private string _code;
        private string _filterString;
        /// <summary>
        /// Set from the analyseReportGuid argument of CreateAnalyseReport, not from a row column.
        /// </summary>
        private string _guid;
        private string _name;
        /// <summary>
        /// Stored after CreateAnalyseReport has cut out the first group marker and the text up to
        /// the next comma, so it can differ from the row's SqlString column.
        /// </summary>
        private string _sqlString;
        /// <summary>
        /// Copied from the row's SqlString2 column unchanged.
        /// </summary>
        private string _sqlString2;

        public string Code
        {
            get
            {
                return this._code;
            }
            set
            {
                this._code = value;
            }
        }

        public string FilterString
        {
            get
            {
                return this._filterString;
            }
            set
            {
                this._filterString = value;
            }
        }

        public string Guid
        {
            get
            {
                return this._guid;
            }
            set
            {
                this._guid = value;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public string SqlString
        {
            get
            {
                return this._sqlString;
            }
            set
            {
                this._sqlString = value;
            }
        }

        public string SqlString2
        {
            get
            {
                return this._sqlString2;
            }
            set
            {
                this._sqlString2 = value;
            }
        }
    }
}
