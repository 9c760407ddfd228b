/*
 * Player record saved to XML: name, colour name and human flag as attributes, mission as an
 * element. cCouleur, nbTerritoires and the static lists are XmlIgnore and are not saved. Setting
 * Couleur stores the name and resolves it through System.Drawing.Color.FromName into the XNA
 * colour cCouleur. The default constructor takes the first name and colour from the static pools
 * that no player in listeJoueurs already uses.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using System.Xml.Serialization;
using TalroVia.MoteurJeu;
using System.Drawing;

namespace TalroVia.DonneesPlateau
{
    [XmlType]
    public class ClassJoueur
    {
        [XmlAttribute]
        public string Nom;
               
        [XmlAttribute]
        public string Couleur
        { 
            
            // The name itself is kept and written out, so that it reads back through FromName.
            get { return nomCouleur; }
            set
            {
                nomCouleur = value;
                System.Drawing.Color col = System.Drawing.Color.FromName(value);
                // R, G, B and A are copied unchanged, so equal names always give equal cCouleur
                // values; attribuerCouleur relies on this comparison.
                cCouleur = new Microsoft.Xna.Framework.Color(col.R, col.G, col.B, col.A);
            }
        }

        [XmlAttribute]
        public bool estHumain;

        [XmlElement]
        public ClassObjectif mission;

        [XmlIgnore]
        public static List<string> couleursPossibles = new List<string>() { "Navy", "CornFlowerBlue", "ForestGreen", "DarkOrange", "GreenYellow", "CadetBlue", "Gold", "Chocolate" };
        
        [XmlIgnore]
        public static List<string> nomsPossibles = new List<string>() { "Joueur1", "Joueur2", "Joueur3", "Joueur4", "Joueur5", "Joueur6", "Joueur7", "Joueur8" };

        [XmlIgnore]
        public static List<ClassJoueur> listeJoueurs = new List<ClassJoueur>();

        [XmlIgnore]
        public Microsoft.Xna.Framework.Color cCouleur;//couleur de la faction

        /// <summary>
        /// Not saved, so it starts at 0 after loading; ClassZoneMenu draws one strip per unit of
        /// it.
        /// </summary>
        [XmlIgnore]
        public int nbTerritoires = 0;

        private string nomCouleur;
               
        /// <summary>
        /// Picks the first name and colour not already taken in listeJoueurs. It does not register
        /// itself there: XmlSerializer builds players through this constructor too, so the caller
        /// adds the new player to the list.
        /// </summary>
        public ClassJoueur()
        {
            this.Nom = attribuerNom();
            this.Couleur = attribuerCouleur();
            estHumain = true;
        }

        /// <summary>
        /// Unlike the default constructor, this one adds itself to listeJoueurs and takes the given
        /// colour without checking whether another player already has it.
        /// </summary>
        public ClassJoueur(String color)
        {
            listeJoueurs.Add(this);
            this.Couleur = color;
            estHumain = true;
        }
               

        /// <summary>
        /// A name is free only if no player in listeJoueurs has it; once all eight names are taken
        /// the result is "Joueur9".
        /// </summary>
        private String attribuerNom()
        {
            foreach (String name in nomsPossibles)
            {
                bool acceptable = true;
                foreach (ClassJoueur j in listeJoueurs)
                {
                    acceptable = acceptable && (j.Nom != name);
                }
                if (acceptable)
                {
                    return name;
                }
            }
            return "Joueur9";
        }

        /// <summary>
        /// Colours are compared as resolved XNA values, not as names, so two names for the same
        /// RGBA count as taken; once all eight are taken the result is "Cyan".
        /// </summary>
        private String attribuerCouleur()
        {
            foreach (String colorBis in couleursPossibles)
            {
                bool acceptable = true;
                System.Drawing.Color col = System.Drawing.Color.FromName(colorBis);
                Microsoft.Xna.Framework.Color cCol = new Microsoft.Xna.Framework.Color(col.R, col.G, col.B, col.A);
                foreach (ClassJoueur j in listeJoueurs)
                {
                    acceptable = acceptable && (j.cCouleur!=cCol);
                }
                if (acceptable)
                {
                    return colorBis;
                }
            }
            return "Cyan";
        }
    }
}
