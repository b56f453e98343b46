/*
 * Main window view model that turns keyboard shortcuts into a static hot-key event and shows
 * pointer coordinates. Only the first instance initialises: it stores itself in a static field,
 * points the static ActionShowCordinate delegate at its coordinate properties, registers five key
 * bindings and starts ConfigApp. Each key binding runs a command that raises EventHotKey with its
 * key and modifiers, so subscribers elsewhere act on the keystroke.
 */
using LabelingApp.Helper;
using LabelingApp.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace LabelingApp.ViewModel
{
    public  class MainVM : BaseVM
    {
        static MainVM This;
        private KeyBinding _keyCommand;
        /// <summary>
        /// Setting KeyCommand appends the binding to InputBindings whenever it differs from the
        /// current one, so the setter works as an add. The getter returns only the last binding
        /// added.
        /// </summary>
        public KeyBinding KeyCommand
        {
            get => _keyCommand;
            set
            {
                if (_keyCommand != value)
                {
                    this._keyCommand = value;
                    this.InputBindings.Add(value);
                }
            }
        }
        private string xCoordinate;

        public string XCordinate
        {
            get { return xCoordinate; }

            set
            {
                xCoordinate = value;
                OnPropertyChanged("XCordinate");
            }
        }

        private string yCordinate;

        public string YCordinate
        {
            get { return yCordinate; }

            set
            {
                yCordinate = value;
                OnPropertyChanged("YCordinate");
            }
        }
        public static Action<string, string> ActionShowCordinate;
        public List<InputBinding> InputBindings { get; } = new List<InputBinding>();
        public static event EventHandler EventHotKey;
        private void InitInputBinding()
        {
            BehavioralPattern.SubscribeInputBinding.This();
            this.KeyCommand = new KeyBinding
            {
                Key = Key.S,
                Modifiers = ModifierKeys.Control,
                Command = SaveLabelCommand
            };
            this.KeyCommand = new KeyBinding
            {
                Key = Key.M,
                Modifiers = ModifierKeys.None,
                Command = NewRectangleCommand
            };
            this.KeyCommand = new KeyBinding
            {
                Key = Key.L,
                Modifiers = ModifierKeys.Control,
                Command = LoadFolderImg
            };
            this.KeyCommand = new KeyBinding
            {
                Key = Key.Enter,
                Modifiers = ModifierKeys.None,
                Command = EnterNewClass
            };
            this.KeyCommand = new KeyBinding
            {
                Key = Key.Delete,
                Modifiers = ModifierKeys.None,
                Command = DeleteOverlay
            };
        }
        /// <summary>
        /// These commands are instance field initialisers, so they already exist when the
        /// constructor calls InitInputBinding. Each raised event has a null sender.
        /// </summary>
        private ICommand SaveLabelCommand=new RelayCommand<object>(p=>true, p=>
        {
            EventHotKey?.Invoke(null, new BehavioralPattern.DataInputBinding(Key.S, ModifierKeys.Control));
        });
        private ICommand NewRectangleCommand = new RelayCommand<object>(p => true, p =>
        {
            EventHotKey?.Invoke(null, new BehavioralPattern.DataInputBinding(Key.M, ModifierKeys.None));
        });
        private ICommand LoadFolderImg = new RelayCommand<object>(p => true, p =>
        {
            EventHotKey?.Invoke(null, new BehavioralPattern.DataInputBinding(Key.L, ModifierKeys.Control));
        });
        private ICommand EnterNewClass = new RelayCommand<object>(p => true, p =>
        {
            EventHotKey?.Invoke(null, new BehavioralPattern.DataInputBinding(Key.Enter, ModifierKeys.None));
        });
        private ICommand DeleteOverlay = new RelayCommand<object>(p => true, p =>
        {
            EventHotKey?.Invoke(null, new BehavioralPattern.DataInputBinding(Key.Delete, ModifierKeys.None));
        });
        public MainVM()
        {
            // A second MainVM returns here, so it gets no key bindings and does not rebind
            // ActionShowCordinate; the delegate keeps writing to the first instance.
            if (This == null)
                This = this;
            else
                return;

            // The lambda captures this, so the static delegate keeps the first instance alive and
            // updates its XCordinate and YCordinate.
            ActionShowCordinate = (xCordiante, yCordinate) =>
            {
                this.XCordinate = xCordiante;
                this.YCordinate = yCordinate;
            };
            InitInputBinding();
            ConfigApp.This();
        }
    }
}
