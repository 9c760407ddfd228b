/*
 * Holds a mission's text and its limits on strategic territories (minimum and maximum) and on
 * sub-mission territories (maximum), all as XML attributes.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using System.Xml.Serialization;

namespace TalroVia.DonneesPlateau
{
    [XmlType]
    public partial class ClassObjectif
    {
        [XmlAttribute]
        public string texte;

        [XmlAttribute]
        public int nbTerritoiresStrategiquesMax;
        [XmlAttribute]
        public int nbTerritoiresStrategiquesMin;

        [XmlAttribute]
        public int nbTerritoiresSousMissionMax;

    }
}
