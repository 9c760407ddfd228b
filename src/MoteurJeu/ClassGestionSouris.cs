/*
 * Turns raw left-button states into clicks and drags, and routes clicks to the screen zones. Each
 * call to gererBoutonGauche compares the given state and position with the stored previous ones to
 * detect a release or movement while held. A release becomes a click or ends a drag; movement
 * while held starts a drag. Clicks are ignored outside 800×600 or while lockMouse holds
 * mouseLocked. Otherwise they go to the popup menu, the new-game zone, or the board zones by
 * region.
 */
using System;
using System.Threading;

using Microsoft.Xna.Framework.Input;

namespace TalroVia.MoteurJeu
{
    public static class ClassGestionSouris
    {
        /// <summary>
        /// Manhattan distance in pixels below which a finished drag counts as a click.
        /// </summary>
        private const int dragDropSensibilite = 4;
        public static bool DragAndDrop = false;
        public static bool mouseLocked = false;
        public static int x;
        public static int y;
        public static int xDebutDD;
        public static int yDebutDD;

        public static ButtonState DernierEtatBoutonGauche = ButtonState.Released;

        static Thread tLockMouse;

        public static void gererBoutonGauche(ButtonState bs, int mouseX, int mouseY)
        {
            if (bs == ButtonState.Released)
            {
                // A release after a press is a click only if no drag started. After a drag, the
                // release ends the drag instead.
                if (DernierEtatBoutonGauche == ButtonState.Pressed && !DragAndDrop)
                {
                    gererClicGauche(mouseX, mouseY);
                }
               if (DernierEtatBoutonGauche == ButtonState.Pressed && DragAndDrop)
                {
                    gererFinDragDrop(mouseX, mouseY);
                    DragAndDrop = false;
                }
               
               

            }
            if (bs == ButtonState.Pressed)
            {
                // A drag starts only on a second consecutive pressed state with a changed
                // position, so the first pressed call never begins one.
                if (DernierEtatBoutonGauche == ButtonState.Pressed && !DragAndDrop && ((mouseX != x) || (mouseY != y ))  ) 
                {
                    DragAndDrop = true;
                    gererDebutDragDrop(mouseX, mouseY);
                }
            }

            // These are stored after the checks, so during the checks x and y still hold the
            // previous position. gererDebutDragDrop uses this to record where the drag began.
            DernierEtatBoutonGauche = bs;
            x = mouseX;
            y = mouseY;
        }

    
        public static void gererClicGauche(int mouseX, int mouseY)
        {
            if ((mouseX < 0) || (mouseX > 800) || (mouseY < 0) || (mouseY > 600) || (mouseLocked))
                return;

            Console.WriteLine("Clic Gauche en X=" + mouseX + " Y=" + mouseY);

            if (ClassDonneesGlobales.zonePopupMenu.Visible)
                ClassDonneesGlobales.zonePopupMenu.clicXY(mouseX - (int)ClassDonneesGlobales.zonePopupMenu.position.X, mouseY - (int)ClassDonneesGlobales.zonePopupMenu.position.Y);
            else
                if (ClassDonneesGlobales.zoneNouveauJeu.Visible)
                    ClassDonneesGlobales.zoneNouveauJeu.clicXY(mouseX - (int)ClassDonneesGlobales.zoneNouveauJeu.position.X, mouseY - (int)ClassDonneesGlobales.zoneNouveauJeu.position.Y);
                else
                {
                    // The bands use strict bounds: board above y 500, menu in 700..800 × 500..600,
                    // contextual zone in 100..700 × 520..600. Each zone gets coordinates relative
                    // to its corner. A point on a band edge, such as y 500, reaches none of them.
                    if ((mouseX > 0) && (mouseX < 800) && (mouseY > 0) && (mouseY < 500))
                    {
                        ClassDonneesGlobales.zoneJeu.clicXY(mouseX, mouseY);
                    }

                    if ((mouseX > 700) && (mouseX < 800) && (mouseY > 500) && (mouseY < 600))
                    {
                        ClassDonneesGlobales.zoneMenu.clicXY(mouseX - 700, mouseY - 500);
                    }

                    if ((mouseX > 100) && (mouseX < 700) && (mouseY > 520) && (mouseY < 600))
                    {
                        ClassDonneesGlobales.zoneContextuelle.clicXY(mouseX - 100, mouseY - 520);
                    }
                }

            // Plays for every click that passed the bounds and lock check, whether or not a zone
            // handled it.
            ClassSon.playclick();
        }

        public static void gererDebutDragDrop(int mouseX, int mouseY)
        {
            Console.WriteLine("Debut de Drag&Drop en X=" + mouseX + " Y=" + mouseY);
            xDebutDD = x;
            yDebutDD = y;

            
        }

        public static void gererFinDragDrop(int mouseX, int mouseY)
        {
            Console.WriteLine("Fin de Drag&Drop en X="+ mouseX+ " Y="+ mouseY);
            // Example: start (100, 100) and release (102, 101) give 2 + 1 = 3, under 4, so the
            // drag becomes a click at the release point.
            if (Math.Abs(xDebutDD - mouseX) + Math.Abs(yDebutDD - mouseY) < dragDropSensibilite)
            {
                Console.WriteLine("Drag & Drop transformé en clic!");
                gererClicGauche(mouseX, mouseY);
            }

        }

        public static void lockMouse(int timeout)
        {
            tLockMouse = new Thread(fLockMouse);
            // The timeout is in milliseconds. It is boxed for the thread start and cast back to
            // int in fLockMouse.
            tLockMouse.Start(timeout);

        }

        private static void fLockMouse(Object timeout)
        {
            // Locking on the type makes overlapping lockMouse calls run one after another. Two 500
            // ms locks therefore keep the mouse locked for about a second in total.
            lock (typeof(ClassGestionSouris))
            {
                mouseLocked = true;
                Console.WriteLine("souris verouillee");
                Thread.Sleep((int)timeout);

                mouseLocked = false;
                Console.WriteLine("souris deverouillee");
            }
        }
    }

}
