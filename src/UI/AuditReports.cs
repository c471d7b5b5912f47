/*
 * Builds a list of audit rows for scanned DIS entries that have a batch number and are not marked
 * deleted. It runs one fixed join query plus a caller-supplied filter and copies selected columns
 * of each returned row into AuditReport objects.
 */
using System;
using System.Collections.Generic;
using System.Data;


namespace DIS_SCAN.UI
{
    public class AuditReports
    {
        /// <summary>
        /// Joins master and scan detail on disno. The CASE takes the first matching branch, so a
        /// row with a filesize of 0 or null is 'Dis Pending for Upload' whatever its other columns
        /// hold. IMAGEFILENAME is NULL when the stored name is empty; otherwise it is
        /// toolkit.decrypt of that name.
        /// </summary>
        private String dgbound = "SELECT m.clientid,m.cl_name, m.batchnobo,m.distype, case  when nvl(d.filesize,0)=0 THEN 'Dis Pending for Upload' when nvl(d.filesize,0)>0 and nvl(d.checker_userid,'x')='x' THEN 'Pending for  Verification'  when nvl(d.checker_userid,'x')!='x' and nvl(d.filesize,0)>0 and nvl(d.batchno,0)=0 then 'DIS Verified' when nvl(d.batchno,0)= 0  then 'Pending for batch Upload' when nvl(d.batchno,0)>0  then 'Batch Upload' END AS status,toolkit.decrypt(d.DISNO) disno,d.ENTRYDATE,d.IMAGEDATA,d.BATCHNO,d.MAKER_USERID,d.CHECKER_USERID,"
                + "d.NSDL_REFNO,d.INSTRUCTIONTYPE,d.FILESIZE,d.REASON_CODE,d.SEQNO,d.DELETED,d.ARFLAG,d.ERRORCODE1,d.ERRORCODE2,"
                + "d.ERRORCODE3,d.SEQNOBYDIVS,d.PAGENO,decode(nvl(length(d.imagefilename),0),0, NULL, toolkit.decrypt(d.imagefilename)) IMAGEFILENAME,d.HASHKEY,d.PREFIX "
                + " FROM " + DataAccess.TNAME("DIS_MASTER")
                + " m," + DataAccess.TNAME("dis_scan_detail") + " d "
                + " WHERE d.disno=m.disno   and d.BATCHNO > 0 AND NVL(d.deleted,'N')!='Y'";
        /// <summary>
        /// The filter text is appended directly after the WHERE clause, so it must be empty or
        /// start with something like AND or ORDER BY. No matching rows gives an empty list.
        /// </summary>
        public List<AuditReport> Getlist( string filter)
        {
            List<AuditReport> dollist = new List<AuditReport>();
            DataTable dt = DataAccess.getTable(dgbound + filter);
            if (dt.Rows.Count > 0)
            {
                AuditReport m_Doll;
                foreach (DataRow dr in dt.Rows)
                {
                    m_Doll = new AuditReport();
                    // ToString turns database NULLs into empty strings, so a NULL IMAGEFILENAME
                    // gives an empty Image_name.
                    m_Doll.Dis_No = dr["DISNO"].ToString();
                    m_Doll.Clientid = dr["CLIENTID"].ToString();
                    m_Doll.cl_Name = dr["CL_NAME"].ToString();
                    m_Doll.Cheker = dr["CHECKER_USERID"].ToString();
                    m_Doll.Maker = dr["MAKER_USERID"].ToString();
                    m_Doll.nsdl_refno = dr["NSDL_REFNO"].ToString();
                    m_Doll.Page_No = dr["PAGENO"].ToString();
                    m_Doll.Status = dr["STATUS"].ToString();
                    m_Doll.Image_name = dr["IMAGEFILENAME"].ToString();
                    // The date is parsed back from its string form, so the result depends on the
                    // current culture and the column needs a value.
                    m_Doll.EntryDate = Convert.ToDateTime(dr["ENTRYDATE"].ToString());
                    m_Doll.Dis_type = dr["DISTYPE"].ToString();
                    dollist.Add(m_Doll);
                }
            }
            return dollist;
        }
    }
}
