/*
 * Records which player owns a soldier and whether it has attacked, stored as XML.
 */
using System.Xml.Serialization;

namespace TalroVia.DonneesPlateau
{
    [XmlTypeAttribute]
    public class ClassSoldat
    {
        [XmlElement]
        public ClassJoueur Proprietaire;

        [XmlAttribute]
        public bool AAttaque;

        public ClassSoldat()
        {
            
        }
    }
}
