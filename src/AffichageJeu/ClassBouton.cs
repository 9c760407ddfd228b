/*
 * A clickable rectangular button that flips between an active and an inactive texture each time it
 * is clicked while visible, then raises Clicked so its owner can react. It is drawn at the zone's
 * position plus offset, sized to the zone's width and height.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using TalroVia.MoteurJeu;
using TalroVia.DonneesPlateau;

namespace TalroVia.AffichageJeu
{
    public class ClassBouton : ClassZone
    {
        #region attributs

        //texte
        public String ButtonLabel = null;

        //evenements
        public event EventHandler Clicked;

        //Etat
        bool b_active = false;
        /// <summary>
        /// Setting the state also swaps the texture that is drawn, so the image follows the last
        /// value set. Both constructors set it to false, which leaves the inactive texture showing.
        /// </summary>
        public bool active
        {
            set
            {
                b_active = value;
                if (value)
                {
                    ButtonImage = ButtonActive;
                }
                else
                {
                    ButtonImage = ButtonInactive;
                }
            }
            get
            {
                return b_active;
            }
        }

        //affichage
        Texture2D ButtonImage;
        public Texture2D ButtonActive;
        public Texture2D ButtonInactive;
        public Vector2 offset;

        public bool Visible = true;

        #endregion
        #region méthode
        /// <summary>
        /// constructeur de bouton de bouton automatique
        /// </summary>
        /// <param name="spriteActive"></param>
        /// <param name="spriteInactive"></param>
        public ClassBouton(Texture2D spriteActive, Texture2D spriteInactive)
        {
            ButtonActive = spriteActive;
            ButtonInactive = spriteInactive;
            active = false;
        }

        /// <summary>
        /// constructeur de bouton de bouton manuel (sprite unique)
        /// </summary>
        /// <param name="sprite"></param>
        public ClassBouton(Texture2D sprite)
        {
            // With one sprite both states look the same, but clicks still toggle active.
            ButtonActive = sprite;
            ButtonInactive = sprite;
            active = false;
        }
        internal override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            if (Visible)
            {
                // The texture is scaled to fill width by height pixels at position shifted by
                // offset.
                spriteBatch.Draw(ButtonImage, new Rectangle((int)(position.X + offset.X), (int)(position.Y + offset.Y), this.width, this.height), Color.White);
            }
                spriteBatch.End();
        }

        //Réactions au clic sur le bouton
        internal override void clicXY(int x, int y)
        {
            if (Visible)
            {
                // The state is flipped before Clicked fires, so handlers see the new value and may
                // overwrite it. A hidden button neither toggles nor notifies.
                active =! active;
                if (Clicked != null)
                    Clicked(this, new EventArgs());
            }
        }

        #endregion
    }
}
