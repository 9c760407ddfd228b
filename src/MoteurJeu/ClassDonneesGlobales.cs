/*
 * Holds the state the whole game shares as static fields: the current board, the cursor, the dice,
 * the font and one instance of each screen zone. initialiser fills them in a fixed order and must
 * run before any code reads them. The board is generated near the end, after every zone exists,
 * and is then saved to an XML file.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using TalroVia.DonneesPlateau;
using TalroVia.AffichageJeu;
using TalroVia.Plateaux;

namespace TalroVia.MoteurJeu
{
    /// <summary>
    /// classe singleton
    /// </summary>
    public static class ClassDonneesGlobales
    {
        public static ClassPlateau plateauCourant;
        public static List<ClassJoueur> listeJoueurs;
        public static ClassCurseur curseurStandard;
        public static ClassDes des;

        public static ClassZoneMenu zoneMenu;
        public static ClassZoneJeu zoneJeu;
        public static ClassZoneContextuelle zoneContextuelle;
        public static ClassZoneSelectionAttaquant zoneSelectionAttaquant;
        public static ClassZoneLancementDes zoneLancementDes;
        public static ClassZoneAffectationRenforts zoneAffectationRenforts;
        public static ClassZoneDeplacement zoneDeplacement;
        public static ClassZoneMiniMap zoneMiniMap;
        public static ClassZoneOverlayMessage zoneOverlayMessage;
        public static ClassZonePopupMenu zonePopupMenu;
        public static ClassZoneNouveauJeu zoneNouveauJeu;
        public static ClassZoneMission zoneMission;
        
        /// <summary>
        /// Shared font that the zones read when drawing their text.
        /// </summary>
        public static SpriteFont SpriteTxt;


        public static void initialiser(ContentManager content)
        {
            // Sound comes first; ClassSon.initialiser reads the volumes from the settings and
            // starts the background music.
            ClassSon.initialiser(content);
            curseurStandard = new ClassCurseur(content.Load<Texture2D>("Sprites/curseurStandard"));
            SpriteTxt = content.Load<SpriteFont>("Fonts/Kootenay");

            zoneMenu = new ClassZoneMenu();
            zoneMenu.initialiser(content);

            zoneJeu = new ClassZoneJeu();
            // If no board is set yet, only the border image is loaded here; the second call below
            // loads the board's sprites.
            zoneJeu.initialiser(content);

            zoneContextuelle = new ClassZoneContextuelle();//creation Zone vous etes en train de
            zoneContextuelle.initialiser(content);

            zoneLancementDes = new ClassZoneLancementDes();
            zoneLancementDes.initialiser(content);

            zoneAffectationRenforts = new ClassZoneAffectationRenforts();
            zoneAffectationRenforts.initialiser(content);

            zoneDeplacement = new ClassZoneDeplacement();
            zoneDeplacement.initialiser(content);
                 
            zoneMiniMap = new ClassZoneMiniMap();
            zoneMiniMap.initialiser(content);

            zoneOverlayMessage = new ClassZoneOverlayMessage();
            zoneOverlayMessage.initialiser(content);            

            zonePopupMenu = new ClassZonePopupMenu();
            zonePopupMenu.initialiser(content);

            zoneNouveauJeu = new ClassZoneNouveauJeu();
            zoneNouveauJeu.initialiser(content);

            zoneSelectionAttaquant = new ClassZoneSelectionAttaquant();
            zoneSelectionAttaquant.initialiser(content);

            zoneMission = new ClassZoneMission();
            zoneMission.initialiser(content);

            ClassAffichageDe.initialiser(content);
            des = new ClassDes(content);

            plateauCourant = ClassGenerateurPlateaux.genererPlateau();
            // Called again now that plateauCourant holds the generated board, so its background
            // and sub-territory layers get loaded.
            zoneJeu.initialiser(content);
            // Writes the generated board to an XML file named with the day's date, through
            // ClassPlateau.sauvegardePlateau.
            plateauCourant.sauvegardePlateau();

            ClassDetectionClicTerritoire.initialiser(content);
        }
    }
}
