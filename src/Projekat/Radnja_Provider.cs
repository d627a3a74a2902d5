/*
 * Reads, inserts and deletes rows of the radnja table through ADO.NET commands. Each method
 * creates a fresh Konekcija and binds its command to the connection that KonekcioniString returns.
 * It then opens that connection through OtvoriKonekciju and closes it in a finally block, whether
 * the command succeeds or fails. Each method handles failures differently, as noted at each catch.
 */
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;

namespace ZID2_Program
{
    public class Radnja_Provider
    {
        Konekcija kon = null;
        Radnja r = null;
        public DataTable OcitajRadnju()
        {
            try
            { 
                DataTable dataTable = new DataTable();
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
                r = new Radnja();
                kon = new Konekcija();
                SqlCommand command = new SqlCommand();
                command.Connection = kon.KonekcioniString();
                command.CommandText = "select * from radnja order by sifra_robe";
                kon.OtvoriKonekciju();
                sqlDataAdapter.SelectCommand = command;
                // Fill loads every column of every radnja row, sorted by sifra_robe; an empty
                // table yields an empty DataTable, not null.
                sqlDataAdapter.Fill(dataTable);
                return dataTable;
            }
            catch (SqlException ex)
            {
                // A SqlException is shown in a message box and the caller receives null, so
                // callers must check for null before using the result.
                MessageBox.Show(ex.Message);
                return null;
            }
            finally
            {
                kon.ZatvoriKonekciju();
            }
        }
        public void Ubaci_robu_u_Radnju(Radnja r)
        {
            try
            {
                kon = new Konekcija();
                SqlCommand command = new SqlCommand();
                command.Connection = kon.KonekcioniString();
                command.CommandType = CommandType.Text;
                // Only code and name are sent, so whatever value r.id holds is not used by the
                // insert.
                command.CommandText = "insert into radnja(sifra_robe,naziv_robe) values(@sifra_robe,@naziv_robe)";
                // Values go in as command parameters rather than being concatenated into the SQL
                // text.
                command.Parameters.AddWithValue("@sifra_robe", r.sifra_robe);
                command.Parameters.AddWithValue("@naziv_robe", r.naziv_robe);
                kon.OtvoriKonekciju();
                command.ExecuteNonQuery();
            }
            catch {
                // Any exception, SQL or otherwise, is rethrown unchanged while the finally block
                // still closes the connection, so the caller must handle it.
                throw;
            }
            finally
            {
                kon.ZatvoriKonekciju();
            }
        }

        public void Izbaci_Robu_iz_radnje(int ID)
        {
            try
            {
                kon = new Konekcija();
                SqlCommand command = new SqlCommand();
                command.Connection = kon.KonekcioniString();
                command.CommandType = CommandType.Text;
                command.CommandText = "DELETE FROM radnja WHERE id = @id";
                // An id that matches no row deletes nothing and raises no error.
                command.Parameters.AddWithValue("@id", ID);
                kon.OtvoriKonekciju();
                command.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                // Unlike insert, a failed delete is only reported in a message box and then
                // swallowed, so the caller cannot tell it failed.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                kon.ZatvoriKonekciju();
            }
        }


    }
}
