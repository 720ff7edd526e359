using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace ZALTADOR.General.Options {

	/// <summary>
	/// A class that represents a collection of application options. 
	/// The options are organised into a number of different groups.
	/// Each group is modelled by a Option_Group object.
	/// </summary>
	public class OptionStore : IEnumerable
	{

		private string filename = "";
		private List<OptionGroup> optionGroups;

		static OptionStore instance = null;

		#region Constructors

		/// <summary>
		/// Consructor that creates an empty option store object
		/// with the specified filename, and loads the options from the given file.
		/// </summary>
		/// <param name="f">The name of the file from which options are to be loaded
		/// and stored.</param>
		public OptionStore(string f)
		{
			// The file name is stored before Load runs, because Load reads it; a missing file
			// leaves the store empty rather than failing.
			filename = f;
			optionGroups = new List<OptionGroup>();
			Load();

			// Only the first store constructed becomes Instance, so a working copy built later
			// never replaces the store it was copied from.
			if(instance==null) {
				instance = this;
			}
		}
		
		/// <summary>
		/// Consructors that creates an empty option store object section, 
		/// </summary>
		public OptionStore()
		{
			// A null file name makes Save do nothing, so a store made this way lives only in
			// memory.
			filename = null;
			optionGroups = new List<OptionGroup>();

			if(instance==null) {
				instance = this;
			}
		}

		#endregion

		/// <summary>
		/// Returns an option store working copy based on this option store.
		/// </summary>
		/// <returns></returns>
		public OptionStoreWorkingCopy GetWorkingCopy() {
			return new OptionStoreWorkingCopy(this);
		}
		
		#region Methods

		/// <summary>
		/// Adds a new options group to the end of this options store.
		/// </summary>
		/// <param name="og"> The option group to be added to this 
		///		option store.</param>
		public void AddOptionGroup(OptionGroup og)
		{
			// Group names must be unique within a store; a clash throws before the list or the
			// group's owner is changed.
			foreach(OptionGroup tempGroup in optionGroups) {
				if (tempGroup.Name.Equals(og.Name)) {
					throw new DuplicateOptionGroupNameException(this, og, tempGroup);
				}
			}
			
			optionGroups.Add(og);
			// The group is told its owning store only after it has been accepted into the list.
			og.OptionStore = this;
		}

		/// <summary>
		/// Adds a new options group to the end of this options store with the specified name.
		/// </summary>
		/// <param name="n"> The name of the option group to be added to this 
		///		option store.</param>
		/// <returns>the newly created option group.</returns>
		public OptionGroup AddOptionGroup(String n)
		{
			OptionGroup og = new OptionGroup(n);
			AddOptionGroup(og);
			return og;
		}

		/// <summary>
		/// Returns the option group with the required name, from this option store.
		/// </summary>
		/// <param name="n"> The name of the option group to be returned from this 
		///		option store.</param>
		/// <returns>The option group with the required name.</returns>
		/// <returns>Returns null if there is no option group with the required name.</returns>
		public OptionGroup GetOptionGroup(String n)
		{
			foreach(OptionGroup tempGroup in optionGroups) {
				if (tempGroup.Name.Equals(n)) {
					return tempGroup;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the option group with the required name from this option store, 
		/// AND if this option group does not already exist it will be created and added
		/// to this option store.
		/// Hence this method never returnes null.
		/// </summary>
		/// <param name="n"> The name of the option group to be added to this 
		///		option store.</param>
		/// <returns>The option group with the required name.</returns>
		public OptionGroup GetOrCreateOptionGroup(String n)
		{
			// A missing group is added under this name, so the result is never null and the call
			// may grow the store.
			OptionGroup og = GetOptionGroup(n);
			if (og == null) {
				og = AddOptionGroup(n);
			}
			return og;
		}

		/// <summary>
		///  Checks whether or not option store contains an option group of a given name.
		/// </summary>
		/// <param name="name">The name of the option_group that we are searching for
		/// in this option store.</param>
		/// <returns>A boolean indicating the result.</returns>
		public bool ContainsOptionGroup(string name)
		{
			foreach(OptionGroup tempGroup in optionGroups) {
				if (tempGroup.Name.Equals(name)) {
					return true;
				}
			}
	
			return false;
		}

		/// <summary>
		/// Loads all of the options groups and all of the options from the options file.
		/// </summary>
		private void Load()
		{		
			// Check that the options file from which options are to be loaded exists.
			if (!File.Exists(filename)) return;
				
			// Clear any options that we may have already loaded from this option set.

			// Creates a new XML document that we may use to load the configuration options.
			// from the option store file to this object.
			optionGroups.Clear();
			XmlDocument doc = new XmlDocument();
			// Load XML document from options store file.
			try{
				// Any failure while reading or parsing the file is reported as
				// OptionStoreLoadException, and the underlying exception is not kept.
				doc.Load(filename);
			}catch(Exception ) {
				
				// Generate an exception if there is a problem loading the option store file.
				throw new OptionStoreLoadException();
			}

			// Gets the option file store element from the xml document.
			XmlNode fileStore = doc.SelectSingleNode("fileStore");

			// Get a list of all the option group elements from the file store.
			// Loop through each of these elments and generate the correct option_groups
			// with the correct options for this file store.
			XmlNodeList optGroupList = fileStore.SelectNodes("//optionGroup");

			foreach (XmlNode optionGroup in optGroupList) {

				// Get the atribute specifying the name of the option group.
				XmlAttribute optionGroupNameAtt = optionGroup.Attributes["name"];
				// A group element with no name attribute is skipped along with all the options
				// inside it.
				if (optionGroupNameAtt != null) {
					String optionGroupName = optionGroupNameAtt.Value;
					
					// Creates a new option group that belongs to this option store.
					OptionGroup og = new OptionGroup(optionGroupName);
					og.OptionStore = this;

					// Loops through each of the option elements of this group.
					XmlNodeList optionList = optionGroup.SelectNodes("option");
					foreach (XmlNode option in optionList) {

						// Gets the option's id, type and value attributes.
						XmlAttribute optionIdAtt = option.Attributes["id"];
						XmlAttribute optionTypeAtt = option.Attributes["type"];
						XmlAttribute optionValueAtt = option.Attributes["value"];

						// An option missing any one of id, type or value is skipped; the type must
						// match the OptionType name exactly, and an unknown type is ignored.
						if (optionIdAtt != null && optionTypeAtt != null && optionValueAtt != null) {
							String optionId = optionIdAtt.Value;
							String optionType = optionTypeAtt.Value;
							String optionValue = optionValueAtt.Value;
							
							if (optionType.Equals(OptionType.Boolean + "")) {
								bool b = false;
								// A value that fails to parse does not stop the load: the option
								// is created with false here, and with 0 for Double and Integer
								// below.
								Boolean.TryParse(optionValue, out b);
								BooleanOption bOption = new BooleanOption(optionId, b);
								bOption.OptionGroup = og;
								og.AddOption(bOption);

							} else if (optionType.Equals(OptionType.Double + "")) {
								double d = 0;
								double.TryParse(optionValue, out d);
								DoubleOption dOption = new DoubleOption(optionId, d);
								dOption.OptionGroup = og;
								og.AddOption(dOption);

							} else if (optionType.Equals(OptionType.Integer  + "")) {
								int i = 0;
								int.TryParse(optionValue, out i);
								IntegerOption iOption = new IntegerOption(optionId, i);
								iOption.OptionGroup = og;
								og.AddOption(iOption);

							} else if (optionType.Equals(OptionType.List + "")) {

								// Each value element's own value attribute becomes one list entry;
								// the option's value attribute must still be present for the list
								// to be read.
								XmlNodeList valueElementList = option.SelectNodes("value");
								List<string> listOptionValues = new List<string>();
								foreach (XmlNode valueElement in valueElementList) {
									XmlAttribute valueElementValueAtr = valueElement.Attributes["value"];
									if (valueElementValueAtr != null) {
										string valueElementValue = valueElementValueAtr.Value;
										listOptionValues.Add(valueElementValue);
									}
								}
								ListOption lOption = new ListOption(optionId, listOptionValues);
								lOption.OptionGroup = og;
								og.AddOption(lOption);

							} else if (optionType.Equals(OptionType.String + "")) {
								StringOption sOption = new StringOption(optionId, optionValue );
								sOption.OptionGroup = og;
								og.AddOption(sOption);
							} else {
								// Unrecognised element type.
							}
						}

					}
					// The group is added straight to the list, bypassing AddOptionGroup, so a
					// repeated group name in the file is not rejected.
					optionGroups.Add(og);
				}
			}

			// Building the options may mark them changed, so the flag is cleared to make a freshly
			// loaded store count as unchanged.
			IsDirty = false;
		}
		
		
		/// <summary>
		/// Saves the options in this option set back to disk.
		/// Doesn't do anything if the dirty flag for this option set is false.
		/// </summary>
		public virtual void Save() 
		{			
			// Nothing is written unless some group reports a change, so an untouched store leaves
			// the file as it is.
			if (filename != null && IsDirty) {
				
				// Creates a new XML document that we may use to create
				// an XML document containing the option set options.
				XmlDocument doc = new XmlDocument();
				XmlElement root = doc.CreateElement("fileStore");
				
				foreach (OptionGroup optionGroup in optionGroups) {
					optionGroup.AddXmlElement(doc, root);
				}
				
				// The root is attached after every group has written its elements into it.
				doc.AppendChild(root);
				
				try {
					doc.Save(filename);
					// The flag is cleared only once the write succeeds, so a failed save leaves
					// the store marked changed and a later Save tries again.
					IsDirty = false;
				} catch (Exception ) {
					throw new OptionStoreSaveException();
				}
			}

		}

		#endregion

		#region enumerator

		/// <summary>
		/// Returns an enumerator that allows us to iterate over the option groups
		/// in this option store.
		/// </summary>
		/// <returns>A custom enumerator.</returns>
		public IEnumerator GetEnumerator() 
		{
			return optionGroups.GetEnumerator();
		}

		#endregion 

		#region Properties
			
		/// <summary>
		/// Indicates whether or not any of the options in this option store has been 
		/// changed since the last tie the options where loaded or saved in this option store.
		/// </summary>
		public bool IsDirty {
			get {
				// The store counts as changed when any one group does; with no groups it is never
				// changed.
				foreach(OptionGroup tempGroup in optionGroups) {
					if (tempGroup.IsDirty) {
						return true;
					}
				}
				return false;
			}
			set {
				// Setting the flag passes the value to every group, so clearing it here marks the
				// whole store clean.
				foreach(OptionGroup tempGroup in optionGroups) {
					tempGroup.IsDirty = value;
				}
			}
		}
		
		/// <summary>
		/// Returns a reference to the (only)instance of OptionStore in the running
		/// context. 
		/// </summary>
		public static OptionStore Instance {
			get {
				return OptionStore.instance;
			}
		}

		#endregion
	}

	/// <summary>
	/// Represents that exception that is generated when there is an error generated
	/// when loading the content of an option file store.
	/// </summary>
	class OptionStoreLoadException : Exception
	{
		public OptionStoreLoadException() : 
			base("There was a problem load the option store.")
		{}
	}
	
	/// <summary>
	/// Represents that exception that is generated when there is an error generated
	/// when saving the content of an option file store.
	/// </summary>
	class OptionStoreSaveException : Exception 
	{
		public OptionStoreSaveException() : 
			base("There was a problem saving the option store.")
		{}
	}
}
