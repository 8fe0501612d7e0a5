/*
 * Starts the app and runs a new Form1 as its main window until that form closes.
 */
using System;
using System.Windows.Forms;

namespace PDA_PushBall
{
  static class Program
  {
    /// <summary>
    /// 此应用程序的主进入点。
    /// </summary>
    [MTAThread]
    static void Main()
    {
      Application.Run(new Form1());
    }
  }
}
