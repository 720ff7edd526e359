/*
 * Checks the option store: building groups and typed options, refusing repeated names, saving to
 * and loading from an XML file, tracking which options differ from their clean state, and editing
 * through a working copy or a group clone. Each test that touches the disk gets its own file from
 * NewFile. Several assertions use the file's presence to tell whether Save wrote anything.
 */
using System;
using System.IO;
using Xunit;
using ZALTADOR.General.Options;

namespace Tests
{
    public class OptionsTests
    {
        private static string NewFile()
        {
            // A GUID-named folder keeps each test's file apart from every other run; the file
            // itself is not created here.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "options.xml");
        }

        [Fact]
        public void BuildsAStoreAndRefusesRepeatedNames()
        {
            OptionStore store = new OptionStore();
            OptionGroup group = store.AddOptionGroup("View");
            group.AddBooleanOption("b", true);
            group.AddDoubleOption("d", 1.5);
            group.AddIntegerOption("i", 7);
            group.AddListOption("l", "x", "y");
            group.AddStringOption("s", "text");

            Assert.Same(group, store.GetOrCreateOptionGroup("View"));
            // For an existing name the default is ignored and the stored 7 comes back; for the new
            // name n the option is created with the default 3 and added to the group.
            Assert.Equal(7, group.GetOrCreateIntegerOption("i", 3).Value);
            Assert.Equal(3, group.GetOrCreateIntegerOption("n", 3).Value);
            Assert.True(group.ContainsOption("n"));
            // List positions count from 0.
            Assert.Equal("y", group.GetListOption("l").GetValue(1));
            // A typed getter returns null when the named option has another type; b is a boolean.
            Assert.Null(group.GetStringOption("b"));

            // The failed add leaves the first option and its value in place; the exceptions are
            // checked by type name only.
            Exception optionClash = Assert.ThrowsAny<Exception>(() => group.AddStringOption("s", "again"));
            Assert.Equal("DuplicateOptionNameException", optionClash.GetType().Name);
            Assert.Equal("text", group.GetStringOption("s").Value);
            Exception groupClash = Assert.ThrowsAny<Exception>(() => store.AddOptionGroup("View"));
            Assert.Equal("DuplicateOptionGroupNameException", groupClash.GetType().Name);
        }

        [Fact]
        public void SavesChangesAndLoadsThemBack()
        {
            string file = NewFile();
            OptionStore store = new OptionStore(file);
            OptionGroup view = store.AddOptionGroup("View");
            BooleanOption b = view.AddBooleanOption("b", false);
            DoubleOption d = view.AddDoubleOption("d", 0);
            IntegerOption i = view.AddIntegerOption("i", 0);
            ListOption l = view.AddListOption("l");
            StringOption s = view.AddStringOption("s", "");
            OptionGroup edit = store.AddOptionGroup("Edit");
            StringOption editS = edit.AddStringOption("s", "");
            edit.AddListOption("l", "kept");

            b.Value = true;
            d.Value = 2.25;
            i.Value = 42;
            s.Value = "hello";
            l.AddValue("one");
            l.AddValue("two");
            l.InsertValue(0, "zero");
            // Saving one option writes the whole store: the file holds every change made above,
            // and the store is clean afterwards.
            b.Save();
            Assert.True(File.Exists(file));
            Assert.False(store.IsDirty);

            editS.Value = "other";
            // The Edit group's list was never changed, yet it is written with its initial value,
            // as the load below shows.
            edit.Save();

            OptionStore loaded = new OptionStore(file);
            OptionGroup v = loaded.GetOptionGroup("View");
            Assert.True(v.GetBooleanOption("b").Value);
            Assert.Equal(2.25, v.GetDoubleOption("d").Value);
            Assert.Equal(42, v.GetIntegerOption("i").Value);
            Assert.Equal("hello", v.GetStringOption("s").Value);
            Assert.Equal(new[] { "zero", "one", "two" }, v.GetListOption("l").List.ToArray());
            OptionGroup e = loaded.GetOptionGroup("Edit");
            Assert.Equal("other", e.GetStringOption("s").Value);
            Assert.Equal(new[] { "kept" }, e.GetListOption("l").List.ToArray());
            Assert.False(loaded.IsDirty);
        }

        [Fact]
        public void SavesNothingWhileUnchangedAndEveryListEditMarksDirty()
        {
            string file = NewFile();
            OptionStore store = new OptionStore(file);
            ListOption l = store.AddOptionGroup("G").AddListOption("l", "a", "b");
            store.Save();
            File.Delete(file);
            // The store is clean after the first save, so this Save writes nothing and the deleted
            // file stays missing.
            store.Save();
            Assert.False(File.Exists(file));

            // Removing a value that is not in the list changes nothing and leaves the list clean.
            l.RemoveValue("missing");
            Assert.False(l.IsDirty);
            l.AddValue("c");
            Assert.True(l.IsDirty);
            store.Save();
            Assert.True(File.Exists(file));

            l.InsertValue(0, "z");
            Assert.True(l.IsDirty);
            // Setting the store clean resets the baseline each edit is compared against. The list
            // is a, b at the last reset, so clearing it and re-adding a and b below leaves it
            // clean, although the saved file holds a, b, c.
            store.IsDirty = false;
            l.RemoveValue(0);
            Assert.True(l.IsDirty);
            store.IsDirty = false;
            l.RemoveValue("c");
            Assert.True(l.IsDirty);
            store.IsDirty = false;
            l.Clear();
            Assert.True(l.IsDirty);
            l.AddValue("a");
            l.AddValue("b");
            Assert.False(l.IsDirty);

            IntegerOption i = store.GetOptionGroup("G").AddIntegerOption("i", 1);
            i.Value = 2;
            i.Value = 3;
            Assert.True(store.IsDirty);
            // Dirtiness compares values, not the number of edits: 1 to 2 to 3 is dirty, and going
            // back to 1 is clean again.
            i.Value = 1;
            Assert.False(store.IsDirty);
        }

        [Fact]
        public void WorkingCopyKeepsEditsUntilItsSave()
        {
            string file = NewFile();
            OptionStore store = new OptionStore(file);
            OptionGroup g = store.AddOptionGroup("G");
            StringOption s = g.AddStringOption("s", "old");
            ListOption l = g.AddListOption("l", "a");

            OptionStoreWorkingCopy copy = store.GetWorkingCopy();
            OptionGroup cg = copy.GetOptionGroup("G");
            // Edits on the copy, including a new option, leave the original group and the disk
            // untouched until the copy is saved.
            cg.GetStringOption("s").Value = "new";
            cg.GetListOption("l").AddValue("b");
            cg.GetOrCreateIntegerOption("i", 0).Value = 5;
            Assert.Equal("old", s.Value);
            Assert.Equal(1, l.ValueCount);
            Assert.False(g.ContainsOption("i"));
            Assert.False(File.Exists(file));

            // Saving the copy pushes its values into the original options and writes the file.
            copy.Save();
            Assert.Equal("new", s.Value);
            Assert.Equal(new[] { "a", "b" }, l.List.ToArray());
            Assert.False(copy.IsDirty);

            OptionGroup loaded = new OptionStore(file).GetOptionGroup("G");
            Assert.Equal("new", loaded.GetStringOption("s").Value);
            Assert.Equal(new[] { "a", "b" }, loaded.GetListOption("l").List.ToArray());

            // An option whose value starts as null still takes the copy's value when the copy is
            // saved.
            StringOption unset = g.AddStringOption("unset", null);
            copy = store.GetWorkingCopy();
            copy.GetOptionGroup("G").GetStringOption("unset").Value = "set";
            copy.Save();
            Assert.Equal("set", unset.Value);
            Assert.Equal("set", new OptionStore(file).GetOptionGroup("G").GetStringOption("unset").Value);
        }

        [Fact]
        public void GroupCloneHoldsCopiesOfTheOptions()
        {
            OptionGroup g = new OptionGroup("G");
            StringOption s = g.AddStringOption("s", "a");
            g.AddListOption("l", "x");

            // The clone holds new option objects, so adding to its list leaves the original list
            // with its one value.
            OptionGroup clone = g.Clone();
            Assert.Equal("a", clone.GetStringOption("s").Value);
            Assert.NotSame(s, clone.GetStringOption("s"));
            clone.GetListOption("l").AddValue("y");
            Assert.Equal(1, g.GetListOption("l").ValueCount);
        }

        [Fact]
        public void UnreadableFileThrowsOnLoad()
        {
            string file = NewFile();
            File.WriteAllText(file, "<fileStore><optionGroup");
            // The truncated XML makes the constructor itself throw, so loading happens at
            // construction.
            Exception e = Assert.ThrowsAny<Exception>(() => new OptionStore(file));
            Assert.Equal("OptionStoreLoadException", e.GetType().Name);
        }
    }
}
