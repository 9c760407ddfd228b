/*
 * Draws the game board area and turns clicks on it into territory events. Draw stacks, in order:
 * each sub-territory's layer tinted with its owner's colour, the two optional grey overlays, the
 * army counts and the border image, all shifted by offset. clicXY maps a window click back to
 * board coordinates and raises the shared static ClicSurSousTerritoireEvent with the sub-territory
 * found. initialiser must run before Draw so that frontieres is loaded, and Draw reads
 * ClassDonneesGlobales.plateauCourant, so a board must be set.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using TalroVia.DonneesPlateau;
using TalroVia.MoteurJeu;


namespace TalroVia.AffichageJeu
{
    public class ClassZoneJeu : ClassZone
    {
        public Color calqueColor;
        public Vector2 offset;
        public int ZoomFactor = 1;
        public Texture2D calque;
        public Texture2D calqueb;
        public static Vector2 stringOffset = new Vector2(-10,-10);
        public bool desactiveClicTerritoire= false;
        public static Texture2D frontieres;

        public ClassZoneJeu()
        {
            height = 520;
            width = 800;
            position = new Vector2(0, 0);//position sur la fenetre
            
            backcolor = Color.SkyBlue;
            offset = new Vector2(0, 60); //permet de choisir l endroit d'affichage des sous territoires
            calqueColor = Color.LightGray;
            // Alpha 128 of 255 makes the overlays drawn with this colour about half transparent.
            calqueColor.A = 128;
        }

        internal override void initialiser(ContentManager content)
        {
            
            if (ClassDonneesGlobales.plateauCourant != null)
            {
                // Skipped when no board is set yet; calling initialiser again once a board exists
                // loads its sprites.
                ClassDonneesGlobales.plateauCourant.loadSprites(content);
            }
            frontieres = content.Load<Texture2D>("Plateaux/detectionMap/frontieres");
        }

        internal override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            spriteBatch.Begin();
           
            foreach (ClassSousTerritoire sT in ClassDonneesGlobales.plateauCourant.listeSousTerritoires())
            {
                if (sT.calque != null)
                {
                    spriteBatch.Draw(sT.calque, offset, sT.Proprietaire.cCouleur);
                }
            }
            if (calque != null)
            {                
                spriteBatch.Draw(calque, offset, calqueColor);
            }

            if (calqueb != null)
            {
                spriteBatch.Draw(calqueb, offset, calqueColor);
            }

            foreach (ClassSousTerritoire sT in ClassDonneesGlobales.plateauCourant.listeSousTerritoires())
            {
                // A count placed at (100, 40) is drawn at (90, 90): offset adds (0, 60) and
                // stringOffset subtracts 10 on each axis.
                spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, sT.nbArmees.ToString(), sT.armeesDisplayPosition + offset + stringOffset, Color.Black);
            }
            // Drawn last in white, so the borders stay untinted above every layer and count.
            spriteBatch.Draw(frontieres, offset, Color.White);
            spriteBatch.End();
        }

        internal override void clicXY(int x, int y)
        {               
            base.clicXY(x, y);
            if (!desactiveClicTerritoire)
            {
                // Clicks pass when no current player exists or the player is human, so computer
                // turns ignore the board.
                if (ClassEtatPartie.joueurCourant() == null || ClassEtatPartie.joueurCourant().estHumain)
                {
                    // Subtracting offset maps window coordinates to the board image: a click at
                    // (300, 200) is looked up at (300, 140).
                    ClassSousTerritoire ter = ClassDetectionClicTerritoire.TerritoireEnXY(x - (int)offset.X, y - (int)offset.Y);
                    if (ClicSurSousTerritoireEvent != null && ter != null)
                    {                            
                        ClicSurSousTerritoireEvent(ter, new System.EventArgs());
                    }
                }                
            }
        }

        public static event EventHandler ClicSurSousTerritoireEvent;

    }
}
