/*
 * Each instance holds one SQL Server connection, which KonekcioniString hands out. OtvoriKonekciju
 * must open it before it is used, and ZatvoriKonekciju closes it afterwards.
 */
using System.Data.SqlClient;

namespace ZID2_Program
{
    public class Konekcija
    {
        SqlConnection konekcija = new SqlConnection("Data Source=localhost;Database=ZID2;User ID=sa;Password=zid2");
        public SqlConnection KonekcioniString()
        {
            return konekcija;
        }
        public void OtvoriKonekciju()
        {
            konekcija.Open();
        }
        public void ZatvoriKonekciju()
        {
            konekcija.Close();
        }
    }
}
