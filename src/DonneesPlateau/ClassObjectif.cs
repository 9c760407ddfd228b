/*
 * Holds a two-territory conquest objective serialised as XML elements. accompli holds only when j
 * fully owns both, and stringObjectif phrases the objective as text.
 */
using System.Xml.Serialization;

namespace TalroVia.DonneesPlateau
{
    public partial class ClassObjectif
    {
        [XmlElement] public ClassTerritoire t1;
        [XmlElement] public ClassTerritoire t2;

        public bool accompli(ClassJoueur j)
        {
            return t1.possedeTerritoireComplet(j) && t2.possedeTerritoireComplet(j);
        }

        public string stringObjectif()
        {
            return "Conquete de l'" + t1.Nom + " et de l'" + t2.Nom;
        }
    }
}
