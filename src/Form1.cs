/*
 * Runs a one-screen game in a Windows Forms window. A ball starts at the bottom centre and the
 * arrow keys push it; reaching the top row scores a point and a life, while touching any wall
 * costs a life. A 50 ms timer moves the walls, checks the ball and repaints, and key presses also
 * move and check the ball between ticks. The timer's Enabled flag is also the game state: off
 * means game over, when only Enter is handled and it restarts through NewGame, which also runs at
 * construction
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PDA_PushBall
{
    public class Form1 : Form
    {
        //----------------------------------------------------------------------
        //  Play field: the status line lies below it, the goal is its top edge
        //
        private const int iFieldWidth = 240;
        private const int iFieldHeight = 250;
        private const int iBallSize = 12;
        /// <summary>
        /// Each arrow key moves the ball 6 pixels, so from the reset Y of 238, 39 Up presses reach
        /// 4 and the 40th is clamped to 0, the goal row
        /// </summary>
        private const int iBallStep = 6;

        internal GameStructure myGameStructure = new GameStructure();
        internal WallManage myWallManage = new WallManage();
        private Sound mySound = new Sound();
        private XmlManage myXmlManage = new XmlManage();
        internal Timer myTimer = new Timer();

        internal Rectangle myBallRectangle;
        /// <summary>
        /// Number of leading wall entries that are moved, hit-tested and drawn; NewGame sets it to
        /// 4
        /// </summary>
        internal int iWallCount;
        internal int iScore;
        /// <summary>
        /// Best score returned by the best-score writer at game over and shown in the game-over
        /// text
        /// </summary>
        private int iBestScore;

        public Form1()
        {
            Text = "PushBall";
            // Height 268 leaves 18 pixels under the 250-pixel field for the status line drawn at Y
            // 252
            ClientSize = new Size(iFieldWidth, 268);
            DoubleBuffered = true;
            KeyDown += Form1_KeyDown;
            myTimer.Interval = 50;
            myTimer.Tick += myTimer_Tick;
            NewGame();
        }

        private void NewGame()
        {
            myGameStructure.InitLifeCount();
            iScore = 0;
            ResetBall();

            // The walls are written into the array the wall manager holds, so tick, hit test and
            // paint all read the same entries. Each wall moves on one axis only, and its other
            // direction is none
            WallManage.WallStruct[] myWalls = myWallManage.myWallStruct;
            int iNone = myWallManage.Direction_None;
            myWalls[0] = new WallManage.WallStruct { OstacoloRectangle = new Rectangle(0, 60, 50, 10), iMoveDirectionX = myWallManage.Direction_Right, iMoveMaxX = 190, iMoveSpeedX = 3, iMoveDirectionY = iNone };
            myWalls[1] = new WallManage.WallStruct { OstacoloRectangle = new Rectangle(180, 140, 60, 10), iMoveDirectionX = myWallManage.Direction_Left, iMoveMaxX = 180, iMoveSpeedX = 4, iMoveDirectionY = iNone };
            myWalls[2] = new WallManage.WallStruct { OstacoloRectangle = new Rectangle(40, 80, 10, 40), iMoveDirectionX = iNone, iMoveDirectionY = myWallManage.Direction_Down, iMoveMinY = 80, iMoveMaxY = 180, iMoveSpeedY = 2 };
            myWalls[3] = new WallManage.WallStruct { OstacoloRectangle = new Rectangle(190, 30, 10, 40), iMoveDirectionX = iNone, iMoveDirectionY = myWallManage.Direction_Up, iMoveMinY = 30, iMoveMaxY = 180, iMoveSpeedY = 3 };
            iWallCount = 4;
            // Turning the timer on is what leaves game over; Enter reaches here only while it is
            // off
            myTimer.Enabled = true;
        }

        private void ResetBall()
        {
            // Centred on the bottom edge: X = (240 - 12) / 2 = 114, Y = 250 - 12 = 238
            myBallRectangle = new Rectangle((iFieldWidth - iBallSize) / 2, iFieldHeight - iBallSize, iBallSize, iBallSize);
        }

        internal void myTimer_Tick(object sender, EventArgs e)
        {
            for (int i = 0; i < iWallCount; i++)
            {
                // Passed by ref so the new position and any turned direction are written back into
                // the array entry
                MoveWall(ref myWallManage.myWallStruct[i]);
            }
            // Checking after the walls move catches a wall that slides onto a ball standing still
            CheckBall();
            Invalidate();
        }

        internal void MoveWall(ref WallManage.WallStruct myWall)
        {
            myWall.OstacoloRectangle.X = iMoveAxis(myWall.OstacoloRectangle.X, ref myWall.iMoveDirectionX, myWall.iMoveMinX, myWall.iMoveMaxX, myWall.iMoveSpeedX, myWallManage.Direction_Left, myWallManage.Direction_Right);
            myWall.OstacoloRectangle.Y = iMoveAxis(myWall.OstacoloRectangle.Y, ref myWall.iMoveDirectionY, myWall.iMoveMinY, myWall.iMoveMaxY, myWall.iMoveSpeedY, myWallManage.Direction_Up, myWallManage.Direction_Down);
        }

        // One axis moves by its speed and turns back where it would pass its min or max
        private int iMoveAxis(int iPosition, ref int iDirection, int iMin, int iMax, int iSpeed, int iDirectionBack, int iDirectionForward)
        {
            // Speeds are magnitudes, so moving back subtracts them. A direction that is neither
            // back nor forward, such as none, leaves the axis where it is
            if (iDirection == iDirectionBack)
            {
                iSpeed = -iSpeed;
            }
            else if (iDirection != iDirectionForward)
            {
                return iPosition;
            }
            // The step that would leave the range is reversed instead. For example, X 98 moving
            // right at speed 3 with max 100 would reach 101, so the direction turns to back and 95
            // is returned
            if (iPosition + iSpeed < iMin || iPosition + iSpeed > iMax)
            {
                iDirection = (iDirection == iDirectionForward) ? iDirectionBack : iDirectionForward;
                iSpeed = -iSpeed;
            }
            return iPosition + iSpeed;
        }

        internal void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // While the timer is off the game is over and arrow keys are ignored
            if (!myTimer.Enabled)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    NewGame();
                }
            }
            else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                MoveBall(e.KeyCode == Keys.Left ? -iBallStep : iBallStep, 0);
            }
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                MoveBall(0, e.KeyCode == Keys.Up ? -iBallStep : iBallStep);
            }
            // Repaints after every key, ignored ones included
            Invalidate();
        }

        private void MoveBall(int iX, int iY)
        {
            // Clamping keeps the ball inside the field and lets it land exactly on 0 at the top,
            // which CheckBall treats as a goal
            myBallRectangle.X = Math.Max(0, Math.Min(iFieldWidth - iBallSize, myBallRectangle.X + iX));
            myBallRectangle.Y = Math.Max(0, Math.Min(iFieldHeight - iBallSize, myBallRectangle.Y + iY));
            CheckBall();
        }

        private void CheckBall()
        {
            // The goal test comes first and returns, so a ball at the top that also overlaps a
            // wall scores and loses no life
            if (myBallRectangle.Y == 0)
            {
                iScore += 1;
                // The life counter caps this at 7, as the tests show
                myGameStructure.iLifeCount += 1;
                ResetBall();
                mySound.playSimpleSound("goal.wav");
                return;
            }
            for (int i = 0; i < iWallCount; i++)
            {
                if (myBallRectangle.IntersectsWith(myWallManage.myWallStruct[i].OstacoloRectangle))
                {
                    myGameStructure.iLifeCount -= 1;
                    // The reset comes before the game-over test, so the last frame shows the ball
                    // back at the start
                    ResetBall();
                    if (myGameStructure.iLifeCount == 0)
                    {
                        myTimer.Enabled = false;
                        iBestScore = myXmlManage.WriteBestScore(iScore);
                    }
                    // Read after the timer may have been stopped, so losing the last life plays
                    // the game-over sound instead of the hit sound
                    mySound.playSimpleSound(myTimer.Enabled ? "hit.wav" : "gameover.wav");
                    return;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            for (int i = 0; i < iWallCount; i++)
            {
                e.Graphics.FillRectangle(Brushes.SteelBlue, myWallManage.myWallStruct[i].OstacoloRectangle);
            }
            e.Graphics.FillEllipse(Brushes.OrangeRed, myBallRectangle);
            e.Graphics.DrawString("Life " + myGameStructure.iLifeCount + "/" + myGameStructure.iLifeCountMax + "   Score " + iScore, Font, Brushes.Black, 2, iFieldHeight + 2);
            if (!myTimer.Enabled)
            {
                e.Graphics.DrawString("GAME OVER\nScore " + iScore + "   Best " + iBestScore + "\nEnter: new game", Font, Brushes.Black, 60, 100);
            }
        }
    }
}
