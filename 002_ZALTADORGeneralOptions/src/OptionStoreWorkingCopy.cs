/*
 * Gives callers an editable copy of an option store and writes their edits back to it. The
 * constructor clones each group of the source store, so edits to the copy leave the source
 * untouched until Save. Save walks the copy's groups and options, finds or creates the group and
 * option with the same name and type in the source store, and copies over only the values that
 * differ. It then saves the source store and marks the copy clean.
 */
using System;


namespace ZALTADOR.General.Options
{
    /// <summary>
    /// A class that represents a copy of an option store.
    /// </summary>
    public class OptionStoreWorkingCopy : OptionStore
    {
        /// <summary>
        /// The store this copy was built from; Save writes its changes back here.
        /// </summary>
        private OptionStore optionStore;

        /// <summary>
        /// Creates a working copy from an existing option store.
        /// </summary>
        /// <param name="os">The option store to use as a basis for the working copy.</param>
        public OptionStoreWorkingCopy(OptionStore os) {

            optionStore = os;
            foreach (OptionGroup og in os) {
                OptionGroup ogCopy = og.Clone();
                // Whatever dirty state the clone carries, the copy starts clean, so only edits
                // made to it count.
                ogCopy.IsDirty = false;
                // Throws DuplicateOptionGroupNameException if the source store held two groups
                // with the same name.
                this.AddOptionGroup(ogCopy);
            }
        }
        
        /// <summary>
        /// Saves the changes in this option store working copy 
        /// back to the option store buffer on which it was based.
        /// </summary>
        public override void Save()
        {
            foreach (OptionGroup og in this) {
                OptionGroup optionStoreOg = optionStore.GetOrCreateOptionGroup(og.Name);
                if (optionStoreOg != null) {
                    foreach (Option o in og) {

                        BooleanOption boModel = o as BooleanOption;
                        DoubleOption doModel = o as DoubleOption;
                        IntegerOption ioModel = o as IntegerOption;
                        ListOption loModel = o as ListOption;
                        StringOption soModel = o as StringOption;

                        // The option's type picks the branch; an option that is none of these five
                        // types is skipped.
                        if (boModel != null) {
                            BooleanOption bo = optionStoreOg.GetOrCreateBooleanOption(boModel.Name);
                            // Values are assigned only when they differ, so an unchanged option is
                            // not written.
                            if (bo.Value != boModel.Value) {
                                bo.Value = boModel.Value;
                            }

                        } else if (doModel != null) {
                            DoubleOption dO = optionStoreOg.GetOrCreateDoubleOption(doModel.Name);
                            if (dO.Value != doModel.Value) {
                                dO.Value = doModel.Value;
                            }

                        } else if (ioModel != null) {
                            IntegerOption io = optionStoreOg.GetOrCreateIntegerOption(ioModel.Name);
                            if (io.Value != ioModel.Value) {
                                io.Value = ioModel.Value;
                            }

                        } else if (loModel != null) {
                            ListOption lO = optionStoreOg.GetOrCreateListOption(loModel.Name);
                            bool listValuesDiffer = false;
                            // For example, copy ["a","c"] against source ["a","b"]: the counts
                            // match, index 1 differs, so the source list is cleared and refilled
                            // in the copy's order.
                            if (loModel.ValueCount != lO.ValueCount) {
                                listValuesDiffer = true;
                            } else {
                                for (int i = 0; i < loModel.ValueCount; i++) {
                                    if (!lO.GetValue(i).Equals(loModel.GetValue(i))) {
                                        listValuesDiffer = true;
                                        break;
                                    }
                                }
                            }
                            
                            if (listValuesDiffer) {
                                lO.Clear();
                                for (int i = 0; i < loModel.ValueCount; i++) {
                                    lO.AddValue(loModel.GetValue(i));
                                }
                            }

                        } else if (soModel != null) {
                            StringOption sO = optionStoreOg.GetOrCreateStringOption(soModel.Name);
                            // The static String.Equals also copes with a null value on either
                            // side.
                            if (!String.Equals(sO.Value, soModel.Value)) {
                                sO.Value = soModel.Value;
                            }

                        }
                    }
                }
            }
            // The base Save writes to disk only when the source store has a filename and is dirty.
            optionStore.Save();
            this.IsDirty = false;
        }
    }
}
