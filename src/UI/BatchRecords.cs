using System;

namespace DIS_SCAN.UI
{
    /// <summary>
    /// Fixed-width fields of NSDL's batch file: numbers zero-padded on the left, text
    /// space-padded on the right, each record ending with CR LF.
    /// </summary>
    internal static class FixedWidth
    {
        public static string Number(long value, int width)
        {
            return value.ToString().PadLeft(width, '0');
        }

        public static string Text(string value, int width)
        {
            return (value ?? string.Empty).PadRight(width).Substring(0, width);
        }
    }

    /// <summary>
    /// The batch file's header record, 100 characters, and the names of the batch file and zip.
    /// </summary>
    public class HeaderRecord
    {
        public int BatchNo { get; set; }
        public int RecordType { get; set; }
        public string Filler { get; set; }
        public string DPID { get; set; }
        public string Filler1 { get; set; }
        public int Totalnoofdetailrecords { get; set; }
        public DateTime SenderDate { get; set; }
        public string SenderUserID { get; set; }
        public string Filler2 { get; set; }

        public string header
        {
            get
            {
                return FixedWidth.Number(BatchNo, 8) + FixedWidth.Number(RecordType, 2) + FixedWidth.Text(Filler, 6)
                    + FixedWidth.Text(DPID, 8) + FixedWidth.Text(Filler1, 2) + FixedWidth.Number(Totalnoofdetailrecords, 6)
                    + SenderDate.ToString("yyyyMMdd") + FixedWidth.Text(SenderUserID, 8) + FixedWidth.Text(Filler2, 52) + "\r\n";
            }
        }

        public string FileName
        {
            get { return DPID + "_" + FixedWidth.Number(BatchNo, 8) + "_" + SenderDate.ToString("yyyyMMdd"); }
        }

        public string FileNamezip
        {
            get { return FileName + ".zip"; }
        }

        public string FileNamecdslzip
        {
            get { return FileName + "_CDSL.zip"; }
        }
    }

    /// <summary>
    /// One detail record of the batch file, a line for each page image. pagno is only used in
    /// the image's name.
    /// </summary>
    public class DetailRecord
    {
        public int BatchNumber { get; set; }
        public int RecordType { get; set; }
        public int LineNumber { get; set; }
        public int InstructionType { get; set; }
        public string DISSerialNo { get; set; }
        public string pagno { get; set; }
        public int Sizeofimagefile { get; set; }
        public string Reasonforreplacementcode { get; set; }
        public string ImageFileName { get; set; }
        public string Filler { get; set; }

        public string detailrec
        {
            get
            {
                return FixedWidth.Number(BatchNumber, 8) + FixedWidth.Number(RecordType, 2) + FixedWidth.Number(LineNumber, 6)
                    + FixedWidth.Number(InstructionType, 2) + FixedWidth.Text(DISSerialNo, 12) + FixedWidth.Number(Sizeofimagefile, 10)
                    + FixedWidth.Text(Reasonforreplacementcode, 2) + FixedWidth.Text(ImageFileName, 40) + FixedWidth.Text(Filler, 70) + "\r\n";
            }
        }
    }
}
