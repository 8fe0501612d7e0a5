/*
 * Drives the game through xUnit. Each test builds a fresh form or helper and calls the tick and
 * key handlers directly, then checks lives, score, timer state, wall and ball positions, the
 * best-score file and sound logging. xUnit disposes the test class after each test, so Dispose
 * removes the best-score file and no stored best carries into the next test
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The forms and the best-score file are shared, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PDA_PushBall.Tests
{
    public class GameTests : IDisposable
    {
        private static string sBestScoreFile = Path.Combine(new GameStructure().GetApplicationPath(), "BestScore.xml");

        public void Dispose()
        {
            // File.Delete raises no error for a missing file, so tests that never write a best
            // score are fine here
            File.Delete(sBestScoreFile);
        }

        private static void Press(Form1 myForm, Keys myKey)
        {
            // Calls the handler directly with a null sender; the handler reads only the key code
            myForm.Form1_KeyDown(null, new KeyEventArgs(myKey));
        }

        [Fact]
        public void NewFormIsARunningGameWithMovingWalls()
        {
            Form1 myForm = new Form1();
            Assert.Equal(2, myForm.myGameStructure.iLifeCount);
            Assert.Equal(0, myForm.iScore);
            Assert.True(myForm.myTimer.Enabled);
            // Snapshot taken before one tick; afterwards every wall must differ from it, which the
            // walls from NewGame meet, since each has a nonzero speed on its moving axis
            WallManage.WallStruct[] myStartWalls = (WallManage.WallStruct[])myForm.myWallManage.myWallStruct.Clone();
            myForm.myTimer_Tick(null, EventArgs.Empty);
            Assert.InRange(myForm.iWallCount, 1, 20);
            for (int i = 0; i < myForm.iWallCount; i++)
            {
                Assert.NotEqual(myStartWalls[i].OstacoloRectangle, myForm.myWallManage.myWallStruct[i].OstacoloRectangle);
            }
        }

        [Fact]
        public void WallTurnsBackAtItsMinAndMaxOnBothAxes()
        {
            Form1 myForm = new Form1();
            WallManage myWallManage = myForm.myWallManage;
            // X 98 + 3 = 101 passes max 100, and Y 12 - 3 = 9 passes min 10, so both axes turn and
            // step back, giving (95, 15)
            WallManage.WallStruct myWall = new WallManage.WallStruct { OstacoloRectangle = new Rectangle(98, 12, 10, 10), iMoveDirectionX = myWallManage.Direction_Right, iMoveMaxX = 100, iMoveSpeedX = 3, iMoveDirectionY = myWallManage.Direction_Up, iMoveMinY = 10, iMoveMaxY = 50, iMoveSpeedY = 3 };
            myForm.MoveWall(ref myWall);
            Assert.Equal(new Point(95, 15), myWall.OstacoloRectangle.Location);
            Assert.Equal(myWallManage.Direction_Left, myWall.iMoveDirectionX);
            Assert.Equal(myWallManage.Direction_Down, myWall.iMoveDirectionY);

            // X 2 - 3 = -1 passes a min of 0, and Y 48 + 3 = 51 passes max 50, so both turn again
            // to give (5, 45)
            myWall.OstacoloRectangle.Location = new Point(2, 48);
            myForm.MoveWall(ref myWall);
            Assert.Equal(new Point(5, 45), myWall.OstacoloRectangle.Location);
            Assert.Equal(myWallManage.Direction_Right, myWall.iMoveDirectionX);
            Assert.Equal(myWallManage.Direction_Up, myWall.iMoveDirectionY);

            myWall.iMoveDirectionX = myWall.iMoveDirectionY = myWallManage.Direction_None;
            myForm.MoveWall(ref myWall);
            Assert.Equal(new Point(5, 45), myWall.OstacoloRectangle.Location);
        }

        [Fact]
        public void TouchingAWallCostsALifeAndTheLastEndsTheGameUntilEnter()
        {
            Form1 myForm = new Form1();
            Rectangle myStart = myForm.myBallRectangle;
            // The ball starts at (114, 238), and this wall covers Y 228 to 237 there, so one Up
            // step to Y 232 overlaps it. No tick is called, so the wall stays put
            myForm.myWallManage.myWallStruct[0].OstacoloRectangle = new Rectangle(myStart.X, myStart.Y - 10, 10, 10);
            Press(myForm, Keys.Up);
            Assert.Equal(1, myForm.myGameStructure.iLifeCount);
            Assert.Equal(myStart, myForm.myBallRectangle);
            Assert.True(myForm.myTimer.Enabled);

            // The ball was reset to the start, so the same press hits the same wall and takes the
            // last life
            Press(myForm, Keys.Up);
            Assert.Equal(0, myForm.myGameStructure.iLifeCount);
            Assert.False(myForm.myTimer.Enabled);

            // During game over Enter is the only key handled; it restarts with two lives and the
            // timer on
            Press(myForm, Keys.Enter);
            Assert.Equal(2, myForm.myGameStructure.iLifeCount);
            Assert.True(myForm.myTimer.Enabled);
        }

        [Fact]
        public void ReachingTheTopScoresAndAddsALifeUpToSeven()
        {
            Form1 myForm = new Form1();
            Rectangle myStart = myForm.myBallRectangle;
            // One 6-pixel Up step from Y 6 reaches 0, the goal row
            myForm.myBallRectangle.Y = 6;
            Press(myForm, Keys.Up);
            Assert.Equal(1, myForm.iScore);
            Assert.Equal(3, myForm.myGameStructure.iLifeCount);
            Assert.Equal(myStart, myForm.myBallRectangle);

            // At 7 lives a goal still scores, but the extra life is clamped away
            myForm.myGameStructure.iLifeCount = 7;
            myForm.myBallRectangle.Y = 6;
            Press(myForm, Keys.Up);
            Assert.Equal(2, myForm.iScore);
            Assert.Equal(7, myForm.myGameStructure.iLifeCount);
        }

        [Fact]
        public void LifeCountIsClampedIntoZeroToSeven()
        {
            GameStructure myGameStructure = new GameStructure();
            myGameStructure.iLifeCount = -1;
            Assert.Equal(0, myGameStructure.iLifeCount);
            myGameStructure.iLifeCount = 9;
            Assert.Equal(7, myGameStructure.iLifeCount);
        }

        [Fact]
        public void BestScoreIsKeptBesideTheExe()
        {
            Assert.True(File.Exists(Path.Combine(new GameStructure().GetApplicationPath(), "PDA_PushBall.exe")));
            XmlManage myXmlManage = new XmlManage();
            // Each call returns the higher of the stored and the new score, so 3 after 8 still
            // yields 8
            Assert.Equal(5, myXmlManage.WriteBestScore(5));
            Assert.True(File.Exists(sBestScoreFile));
            Assert.Equal(8, myXmlManage.WriteBestScore(8));
            Assert.Equal(8, myXmlManage.WriteBestScore(3));
        }

        [Fact]
        public void ShippedWavPlaysAndAMissingOneIsOnlyLogged()
        {
            TextWriter myConsoleOut = Console.Out;
            StringWriter myOut = new StringWriter();
            Console.SetOut(myOut);
            new Sound().playSimpleSound("hit.wav");
            // Captured before the second call, so this holds only the output for the shipped file
            string sShippedOut = myOut.ToString();
            new Sound().playSimpleSound("missing.wav");
            // Console output is restored before the asserts, so a failing assert does not leave it
            // redirected
            Console.SetOut(myConsoleOut);
            Assert.DoesNotContain("Wav File Trouble", sShippedOut);
            Assert.Contains("Wav File Trouble", myOut.ToString());
        }
    }
}
