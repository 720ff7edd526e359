using System;
using System.IO;
using ZALTADOR.General.Options;

namespace Example
{
    /// <summary>
    /// Shows each library part at work; its output files go to the folder given as the argument.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : ".";
            Directory.CreateDirectory(folder);
            Options(Path.Combine(folder, "options.xml"));
        }

        /// <summary>
        /// Changes options of each type, saves them, and prints what a new store loads.
        /// </summary>
        static void Options(string file)
        {
            Console.WriteLine("== Options: " + file);
            OptionStore store = new OptionStore(file);
            OptionGroup view = store.GetOrCreateOptionGroup("View");
            view.GetOrCreateBooleanOption("ShowLineNumbers").Value = true;
            view.GetOrCreateDoubleOption("Zoom").Value = 1.25;
            view.GetOrCreateIntegerOption("TabWidth").Value = 4;
            view.GetOrCreateStringOption("Theme").Value = "Dark";
            ListOption recent = view.GetOrCreateListOption("RecentFiles");
            recent.Clear();
            recent.AddValue("first.txt");
            recent.AddValue("second.txt");
            store.GetOrCreateOptionGroup("Editor").GetOrCreateStringOption("Font").Value = "Courier New";
            store.Save();

            foreach (OptionGroup group in new OptionStore(file))
            {
                Console.WriteLine(group.Name);
                foreach (Option option in group)
                {
                    ListOption list = option as ListOption;
                    string value = list == null ? option.StringValue : string.Join(", ", list.List.ToArray());
                    Console.WriteLine("  " + option.GetType().Name + " " + option.Name + " = " + value);
                }
            }
        }
    }
}
