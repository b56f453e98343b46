/*
 * Dispatches hot-key events raised through MainVM.EventHotKey to static actions on the view
 * models, keyed on a key and modifier pair carried by DataInputBinding. This() creates a shared
 * subscriber on its first call and returns that instance afterwards. The constructor subscribes
 * the handler and Dispose unsubscribes it.
 */
using System;
using System.Windows.Input;
using LabelingApp.ViewModel;

namespace LabelingApp.BehavioralPattern
{
    public class DataInputBinding:EventArgs
    {
        public Key KeyInfor
        {
            get; set;
        }
        public ModifierKeys ModifierInfor
        {
            get; set;
        }
        public DataInputBinding(Key _key, ModifierKeys modifierKeys)
        {
            this.KeyInfor = _key;
            this.ModifierInfor = modifierKeys;
        }
    }
    public class SubscribeInputBinding : IDisposable
    {
        public static SubscribeInputBinding _this;
        public SubscribeInputBinding()
        {
            MainVM.EventHotKey += new EventHandler(PublisherInputBinding_EventHotKey);
        }
        public static SubscribeInputBinding This()
        {
            if (_this == null) 
            {
                _this = new SubscribeInputBinding();
            }
            return _this;
        }

        private void PublisherInputBinding_EventHotKey(object sender, EventArgs e)
        {
            // Both values come from the DataInputBinding event args that carry the pressed key and
            // modifiers.
            Key key = ((e as DataInputBinding).KeyInfor);
            ModifierKeys modifierKeys = ((e as DataInputBinding).ModifierInfor);
            // Ctrl+S saves both the labels and the class text file; each action runs only if it
            // has been assigned, because of the null-conditional invoke.
            if (modifierKeys == ModifierKeys.Control && key == Key.S) 
            {
                ImageVM.ActionSaveLabel?.Invoke(null);
                ClassesVM.SaveClassTxt?.Invoke(null);
            }
            else if (key == Key.M && modifierKeys == ModifierKeys.None)
            {
                ImageVM.ActionNewRectangle?.Invoke(null);
            }
            else if (key == Key.L && modifierKeys == ModifierKeys.Control)
            {
                RibbonVM.LoadFolderImg?.Invoke(null);
            }
            else if (key == Key.Enter && modifierKeys == ModifierKeys.None)
            {
                ClassesVM.ActionEnterNewClass?.Invoke(null);
            }
            else if (key == Key.Delete && modifierKeys == ModifierKeys.None)
            {
                ImageVM.ActionDeleteOverlay?.Invoke(null);
            }
            
        }

        public void Dispose()
        {
            // A fresh delegate still removes the handler added in the constructor, because
            // delegates with the same target and method compare equal.
            MainVM.EventHotKey -= new EventHandler(PublisherInputBinding_EventHotKey);
        }
    }
}
