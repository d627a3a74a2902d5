/*
 * Tests Radnja_Provider by inserting items through the provider field and checking the table that
 * it reads back. xUnit builds a new class instance for each test.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace ZID2_Program
{
    public class Radnja_ProviderTest
    {
        Radnja_Provider provider = new Radnja_Provider();

        DataTable Ubaci(string sifra, string naziv)
        {
            provider.Ubaci_robu_u_Radnju(new Radnja { sifra_robe = sifra, naziv_robe = naziv });
            return provider.OcitajRadnju();
        }

        [Fact]
        public void Ubaci_robu_u_Radnju()
        {
            DataTable radnja = Ubaci("U1", "Mleko");
            Assert.Equal("Mleko", radnja.Select("sifra_robe = 'U1'")[0]["naziv_robe"]);
        }

        [Fact]
        public void OcitajRadnju()
        {
            Ubaci("O2", "So");
            var sifre = Ubaci("O1", "Secer").Rows.Cast<DataRow>().Select(red => (string)red["sifra_robe"]);
            // Passes only if the rows come back already sorted by sifra_robe, for example O1
            // before O2 even though O2 was inserted first.
            Assert.Equal(sifre.OrderBy(s => s), sifre);
            // Reads once through each of 101 new providers, so the test fails if any of those
            // reads throws.
            new int[101].Select(i => new Radnja_Provider()).ToList().ForEach(p => p.OcitajRadnju());
        }

        [Fact]
        public void Izbaci_Robu_iz_radnje()
        {
            Ubaci("I1", "Ulje");
            // The id of I1 is taken from the table returned after I2 is inserted, so both rows are
            // present.
            int id = (int)Ubaci("I2", "Brasno").Select("sifra_robe = 'I1'")[0]["id"];
            provider.Izbaci_Robu_iz_radnje(id);
            Assert.Empty(provider.OcitajRadnju().Select("id = " + id));
            // Removing by id must leave the other item, I2, in place.
            Assert.NotEmpty(provider.OcitajRadnju().Select("sifra_robe = 'I2'"));
        }
    }
}
