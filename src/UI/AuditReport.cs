/*
 * Holds one row of data with no behaviour; every member is an auto-property, so a grid bound to
 * these objects shows each one as a column.
 */
using System;

namespace DIS_SCAN.UI
{
    /// <summary>
    /// One page of the audit report.
    /// </summary>
    public class AuditReport
    {
        public string Dis_No { get; set; }
        public string Clientid { get; set; }
        public string cl_Name { get; set; }
        public string Cheker { get; set; }
        public string Maker { get; set; }
        public string nsdl_refno { get; set; }
        public string Page_No { get; set; }
        public string Status { get; set; }
        public string Image_name { get; set; }
        /// <summary>
        /// EntryDate is the only non-string member, so an unset date reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime EntryDate { get; set; }
        public string Dis_type { get; set; }
    }
}
