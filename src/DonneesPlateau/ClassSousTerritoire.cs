/*
 * Holds one sub-territory of the board: its name, neighbours, owner, soldiers and display data.
 * Its methods add, remove and move soldiers, and a move never takes a territory's last soldier.
 * The owner setter keeps each player's territory count in step. Neighbours, the AI coefficient and
 * the overlay texture are left out of the XML.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TalroVia.DonneesPlateau
{
    [XmlType]
    public class ClassSousTerritoire
    {
        [XmlIgnore]
        public List<ClassSousTerritoire> Voisins = new List<ClassSousTerritoire>();

        [XmlAttribute]
        public string Nom;

        [XmlIgnore]
        public float coefIA;

        [XmlElement]
        public List<ClassSoldat> Armee = new List<ClassSoldat>();

        private ClassJoueur proprietaire;

        [XmlIgnore]
        public Texture2D calque;

        [XmlElement]
        public Vector2 armeesDisplayPosition;

        public ClassSousTerritoire()
        {
        }

        public ClassSousTerritoire(string name)
        {
            Nom = name;
        }

        [XmlElement]
        public ClassJoueur Proprietaire
        {
            get
            {
                return proprietaire;
            }
            set
            {
                // Reassigning moves one unit of nbTerritoires from the old owner to the new one,
                // and giving the same owner again leaves the count unchanged. A null value is not
                // accepted, since the increment reads it.
                if (proprietaire != null)
                {
                    proprietaire.nbTerritoires--;
                }
                proprietaire = value;
                proprietaire.nbTerritoires++;
            }
        }

        internal void ajouterSoldat()
        {
            Armee.Add(new ClassSoldat());
        }

        internal void ajouterSoldat(int nbsoldat)
        {
            for (int i = 0; nbsoldat > i; i++)
                Armee.Add(new ClassSoldat());
        }

        internal void enleverSoldat()
        {
            if (Armee.Count() > 0)
            {
                // Takes out the oldest soldier; an empty army is left as it is.
                Armee.RemoveAt(0);
            }
        }

        [XmlIgnore]
        public int nbArmees
        {
            get
            {
                return Armee.Count;
            }
        }

        internal void deplacerSoldats(ClassSousTerritoire destination, int nb)
        {
            for (int i = 0; i < nb; i++)
            {
                // Checked on each pass, so one soldier always stays: with 3 soldiers and nb = 5,
                // two move and one remains.
                if (nbArmees > 1)
                {
                    enleverSoldat();
                    destination.ajouterSoldat();
                }
            }
        }
    }
}
