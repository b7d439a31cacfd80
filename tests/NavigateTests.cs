/*
 * These tests run the `Navigate` drive window against a brick connected through `Lemas`. They call
 * its event handlers, by name or through reflection, and compare the motor commands each one
 * writes to the shared console log. The constructor connects and fixes `EnginesSet`, and `Dispose`
 * closes the window before the `Lemas` helper.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LEMAS.Tests
{
    public class NavigateTests : IDisposable
    {
        private readonly Lemas lemas = new Lemas();
        private readonly Navigate navigate;

        public NavigateTests()
        {
            navigate = new Navigate(lemas.ConnectedBrick());
            // Every expected output below, motors B and C at power 75, is written for this
            // setting.
            navigate.EnginesSet = 1;
        }

        public void Dispose()
        {
            navigate.Dispose();
            lemas.Dispose();
        }

        private string Drive(string handler)
        {
            // The log is cleared first so only the commands from this one handler are returned,
            // with line endings normalised.
            lemas.Console.GetStringBuilder().Clear();
            Lemas.Call(navigate, handler);
            return lemas.Console.ToString().Replace("\r", "");
        }

        [Fact]
        public void ForwardDrivesBothMotorsAndStopStopsThem()
        {
            Assert.Equal("COM1: motor B power 75\nCOM1: motor C power 75\n", Drive("btForward_MouseDown"));
            Assert.Equal("COM1: motor B power 0\nCOM1: motor C power 0\n", Drive("btStop_Click"));
        }

        [Fact]
        public void FwdRevAndLeftRightTurnTheDirections()
        {
            // Left runs B backward and C forward. `FwdRev` reverses forward motion, and
            // `LeftRight` swaps the two sides of a turn.
            Assert.Equal("COM1: motor B power -75\nCOM1: motor C power 75\n", Drive("btLeft_MouseDown"));

            navigate.FwdRev = true;
            Assert.Equal("COM1: motor B power -75\nCOM1: motor C power -75\n", Drive("btForward_MouseDown"));

            navigate.FwdRev = false;
            navigate.LeftRight = true;
            Assert.Equal("COM1: motor B power 75\nCOM1: motor C power -75\n", Drive("btLeft_MouseDown"));
        }

        [Fact]
        public void ArrowKeysDriveWhileHeld()
        {
            navigate.Show();
            lemas.Console.GetStringBuilder().Clear();
            Message key = new Message();
            object[] args = { key, Keys.Down };
            // `ProcessCmdKey` is non-public, so it is invoked by reflection. Holding Down sends
            // both motors to -75.
            typeof(Navigate).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(navigate, args);
            Assert.Equal("COM1: motor B power -75\nCOM1: motor C power -75\n", lemas.Console.ToString().Replace("\r", ""));

            // Releasing the key must end the log with both motors set to power 0.
            typeof(Navigate).GetMethod("Navigate_KeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(navigate, new object[] { null, new KeyEventArgs(Keys.Down) });
            Assert.EndsWith("COM1: motor B power 0\nCOM1: motor C power 0\n", lemas.Console.ToString().Replace("\r", ""));
        }

        [Fact]
        public void LinkThatFailsSetsError()
        {
            navigate.Show();
            // Deleting the brick folder makes the next command fail, which must set `bError` and
            // hide the window.
            Directory.Delete(lemas.Brick);

            Drive("btBack_MouseDown");

            Assert.True(navigate.bError);
            Assert.False(navigate.Visible);
        }
    }
}
