/*
 * Goods record holding an integer id, a goods code and a name, each as a public field and matching
 * property.
 */
namespace ZID2_Program
{
    public class Magacin
    {
        public int id;
        public string sifra_robe;
        public string naziv_robe;
        public int Id { get { return id; } set { id = value; } }
        public string Sifra_robe { get { return sifra_robe; } set { sifra_robe = value; } }
        public string Naziv_robe { get { return naziv_robe; } set { naziv_robe = value; } }
    }
}
