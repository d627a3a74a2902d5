/*
 * Optionally inserts one item built from two command-line arguments, code first and name second,
 * then prints every row the provider reads back.
 */
using System;
using System.Data;

namespace ZID2_Program
{
    class Primer
    {
        static void Main(string[] args)
        {
            Radnja_Provider provider = new Radnja_Provider();
            // Any other argument count skips the insert and only lists the rows.
            if (args.Length == 2)
            {
                provider.Ubaci_robu_u_Radnju(new Radnja { sifra_robe = args[0], naziv_robe = args[1] });
            }
            foreach (DataRow red in provider.OcitajRadnju().Rows)
            {
                Console.WriteLine(string.Join(" ", red.ItemArray));
            }
        }
    }
}
