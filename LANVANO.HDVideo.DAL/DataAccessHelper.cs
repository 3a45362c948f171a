/*
 * Creates one SQLiteDAL for each helper instance and exposes it through the DAL property as an
 * IDAL.
 */
namespace LANVANO.HDVideo.DAL
{
    public class DataAccessHelper
    {
        private IDAL dal = null;

        public DataAccessHelper(string strDBCode)
        {
            dal = new SQLiteDAL(strDBCode);
        }

        public IDAL DAL
        {
            get
            {
                return dal;
            }
        }
    }
}
