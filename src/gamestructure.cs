/*
 * Holds the player's life count, kept within 0 to 7, and the folder the game loads its files from.
 * The constructor reads that folder from the running assembly's location, so each new
 * GameStructure works it out again, and other classes create a throwaway instance just to read it.
 * SetApplicationPathForDebug replaces the folder with a fixed storage path, but only on the
 * instance it is called on.
 */
using System;
using System.IO;
using System.Reflection;

namespace PDA_PushBall
{
    class GameStructure
    {
        private const int iLifeCountMaxPrivate = 7;
        public int iLifeCountMax
        {
            get
            {
                return iLifeCountMaxPrivate;
            }
        }

        //----------------------------------------------------------------------
        //  Life count when start a new game
        //
        private const int iLifeCountStart = 2;
        public void InitLifeCount()
        {
            iLifeCount = iLifeCountStart;
        }

        /// <summary>
        /// Life count
        /// </summary>
        private int iLifeCountPrivate;
        public int iLifeCount
        {
            get
            {
                return iLifeCountPrivate;
            }
            set
            {
                // Clamps the value: setting 9 stores 7, setting -3 stores 0, and setting 4 stores
                // 4.
                if (value > iLifeCountMaxPrivate)
                {
                    iLifeCountPrivate = iLifeCountMaxPrivate;
                }
                else if (value <= 0)
                {
                    iLifeCountPrivate = 0;
                }
                else
                {
                    iLifeCountPrivate = value;
                }
            }
        }


        private String sPath = "";
        public string GetApplicationPath()
        {
            return (sPath);
        }
        public void SetApplicationPathForDebug()
        {
            sPath = "\\storage card\\PushBall";
        }

        public GameStructure()
        {
            sPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
    }
}
