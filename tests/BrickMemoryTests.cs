/*
 * xUnit tests of the BrickMemory window. xUnit builds the class again for each test, so each test
 * gets a fresh Lemas fixture with four files written to its Brick folder and a shown window
 * listing them. Private controls are read by field name through reflection, handlers run through
 * Lemas.Call, and Lemas.Answering is given the reply for a dialog together with the call that
 * opens it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LEMAS.Tests
{
    public class BrickMemoryTests : IDisposable
    {
        private readonly Lemas lemas = new Lemas();
        private readonly BrickMemory memory;
        private readonly byte[] datalog = new byte[150];

        public BrickMemoryTests()
        {
            // The cast wraps i * 7 modulo 256, e.g. i = 40 gives 280 - 256 = 24, so the bytes are
            // not a simple count.
            for (int i = 0; i < datalog.Length; i++) datalog[i] = (byte) (i * 7);
            File.WriteAllBytes(Path.Combine(lemas.Brick, "log.rdt"), datalog);
            File.WriteAllText(Path.Combine(lemas.Brick, "robot.rxe"), "rxe");
            File.WriteAllText(Path.Combine(lemas.Brick, "firmware.rfw"), "rfw");
            File.WriteAllText(Path.Combine(lemas.Brick, "tune.rso"), "rso");
            memory = new BrickMemory(lemas.Folder + Path.DirectorySeparatorChar, lemas.ConnectedBrick());
            memory.Show();
        }

        public void Dispose()
        {
            memory.Dispose();
            lemas.Dispose();
        }

        private T Field<T>(string name)
        {
            // A renamed field makes GetField return null, and the test fails here.
            return (T) typeof(BrickMemory).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(memory);
        }

        private object[] Files()
        {
            ListBox.ObjectCollection items = Field<ListBox>("listFiles").Items;
            object[] files = new object[items.Count];
            items.CopyTo(files, 0);
            return files;
        }

        [Fact]
        public void TypeFilterListsOnlyItsFiles()
        {
            Assert.Equal(4, Files().Length);

            // Each index of tsFileTypes must leave exactly the files listed after it, in sorted
            // order.
            Field<ToolStripComboBox>("tsFileTypes").SelectedIndex = 8;
            Assert.Equal(new object[] { "robot.rxe" }, Files());

            Field<ToolStripComboBox>("tsFileTypes").SelectedIndex = 2;
            Assert.Equal(new object[] { "log.rdt", "robot.rxe", "tune.rso" }, Files());
        }

        [Fact]
        public void UploadCopiesTheFileBackByteForByte()
        {
            Field<ListBox>("listFiles").SelectedItem = "log.rdt";

            // The reply clicks the dialog's AcceptButton, and the copy in lemas.Folder must then
            // equal datalog.
            lemas.Answering(delegate(Form form) { ((Button) form.AcceptButton).PerformClick(); },
                delegate { Lemas.Call(memory, "tsUploadFile_Click"); });

            Assert.Equal(datalog, File.ReadAllBytes(Path.Combine(lemas.Folder, "log.rdt")));
        }

        [Fact]
        public void DeleteRefusesATypeItMayNotDelete()
        {
            Field<ListBox>("listFiles").SelectedItem = "firmware.rfw";
            // Even when answered OK, the firmware file must survive; the tune file below is
            // deleted with no dialog reply, and the list drops to 3.
            lemas.Answering(DialogResult.OK, delegate { Lemas.Call(memory, "tsDeleteFile_Click"); });
            Assert.True(File.Exists(Path.Combine(lemas.Brick, "firmware.rfw")));

            Field<ListBox>("listFiles").SelectedItem = "tune.rso";
            Lemas.Call(memory, "tsDeleteFile_Click");
            Assert.False(File.Exists(Path.Combine(lemas.Brick, "tune.rso")));
            Assert.Equal(3, Files().Length);
        }
    }
}
