/*
 * A territory with a name, a reinforcement value and its sub-territories, which are saved as
 * "Sous-Territoire" elements. possedeTerritoireComplet checks each sub-territory's Proprietaire
 * against j by reference and returns true only if all match, so an empty list gives true.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TalroVia.DonneesPlateau
{
    [XmlType]
    public class ClassTerritoire
    {
        [XmlAttribute]
        public String Nom;

        [XmlElement("Sous-Territoire")]
        public List<ClassSousTerritoire> ListeSousTerritoire = new List<ClassSousTerritoire>();
        
        [XmlAttribute]
        public int ValeurRenforts;

        internal bool possedeTerritoireComplet(ClassJoueur j)
        {
            bool res = true;
            foreach (ClassSousTerritoire sous_terr in this.ListeSousTerritoire)
            {
                res = res && (sous_terr.Proprietaire == j);
            }
            return res;
        }
    }
}
