namespace DIS_SCAN
{
    /// <summary>
    /// The signed-in user: back office user id, rights from DIS_SECURITY, the licence's exchange,
    /// the DP id and the certificate serial that signs exported batches.
    /// </summary>
    public class UserDetail
    {
        public string Userid;
        public string Exchange;
        public string DpId;
        public string certserialno;
        public bool scan;
        public bool verify;
    }

    public static class Variables
    {
        public static UserDetail usrdet = new UserDetail();
    }
}
