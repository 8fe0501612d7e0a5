/*
 * Holds a fixed table of 20 wall entries, each with a rectangle and image coordinates, a second
 * rectangle set, per-axis movement direction, bounds and speed, and image numbers. It also exposes
 * integer direction codes to compare with the movement fields. The constructor allocates the array
 * with every entry zeroed, and callers fill entries by indexing myWallStruct.
 */
using System.Drawing;

namespace PDA_PushBall
{
    class WallManage
    {
        private const int WallStructMax = 20;
        public int iWallStructMax
        {
            get
            {
                return WallStructMax;
            }
        }

        /// <summary>
        /// WallStruct is a value type, so change entries through myWallStruct[i].field; changing a
        /// copy held in a local leaves the array untouched.
        /// </summary>
        public struct WallStruct
        {
            public Rectangle OstacoloRectangle;
            public int iOstacoloImageX;
            public int iOstacoloImageY;

            public Rectangle OstacoloRectangleTrans;
            public int iOstacoloImageTransX;
            public int iOstacoloImageTransY;

            public int iMoveDirectionX;
            public int iMoveMaxX;
            public int iMoveMinX;
            public int iMoveSpeedX;

            public int iMoveDirectionY;
            public int iMoveMaxY;
            public int iMoveMinY;
            public int iMoveSpeedY;
            public int iImageNumer;
            public int iLastImageNumer;
        }
        public WallStruct[] myWallStruct;



        private enum WallManageDirection
        {
            Left = 1,
            Right = 2,
            Up = 3,
            Down = 4,
            None = 5
        }

        /// <summary>
        /// The codes run from 1 to 5, so a zeroed iMoveDirectionX or iMoveDirectionY matches none
        /// of them, not even Direction_None.
        /// </summary>
        public int Direction_Left = (int)WallManageDirection.Left;
        public int Direction_Right = (int)WallManageDirection.Right;
        public int Direction_Up = (int)WallManageDirection.Up;
        public int Direction_Down = (int)WallManageDirection.Down;
        public int Direction_None = (int)WallManageDirection.None;


        public WallManage()
        {
            //----------------------------------------------------------------------
            //  Wall リソース初期値
            //
            myWallStruct = new WallStruct[iWallStructMax];
        }
    }
}
