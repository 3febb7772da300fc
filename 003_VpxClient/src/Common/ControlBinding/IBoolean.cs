/*
 * Defines the control-binding contracts. The public data-side interfaces hold values and raise
 * change events: IBoolean, IEnum, INumericalField, ISingleSelection, ITextField and IDataField.
 * The internal binder interfaces each attach one of these to a WinForms control. Every binder
 * extends IControlBinder, so Unbind is the one teardown call they all share. Several binders also
 * expose Binded, which reports their bound state.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace VpxClient.Common.ControlBinding {
   public interface IBoolean {
      bool State { get; set; }
      /// <summary>
      /// Enabled has no setter in this contract, so a binder cannot change it and can only follow
      /// it through EnabledChanged.
      /// </summary>
      bool Enabled { get; }
      event EventHandler StateChanged;
      event EventHandler EnabledChanged;
   }

   internal interface ICheckBoxBinder : IControlBinder {
      void Bind(IBoolean boolSwitch, CheckBox checkBox);
      bool Binded { get; }
   }

   internal interface IComboBoxBinder : IControlBinder {
      void Bind(ComboBox combo, ISingleSelection data);
      bool Binded { get; }
      event System.ComponentModel.CancelEventHandler Validating;
   }

   internal interface IControlBinder {
      void Unbind();
   }

   /// <summary>
   /// Modified is writable, so callers can both raise and clear the flag; Tag carries any object
   /// the caller attaches.
   /// </summary>
   public interface IDataField {
      object Tag { get; set; }
      bool Modified { get; set; }
   }

   internal interface IDigitsBoxBinder : IControlBinder {
      void Bind(INumericalField numericalField, TextBox textBox);
   }

   /// <summary>
   /// Choices are plain ints, and IsEnabled is asked per choice, so individual options of a group
   /// can be disabled while others stay usable.
   /// </summary>
   public interface IEnum {
      int GetChoice();
      void SetChoice(int choice);
      bool IsEnabled(int choice);
      event EventHandler ChoiceChanged;
      event EventHandler EnabledChanged;
   }

   internal interface IIpAddressBinder : IControlBinder {
      void Bind(ITextField textField, EvteTo.CustomControls.IPAddressEdit ipAddress);
   }

   internal interface INumericUpDownBinder : IControlBinder {
      void Bind(INumericalField numericalField, NumericUpDown numericUpDown);
   }

   public interface INumericalField {
      int Value { get; set; }
      event EventHandler ValueChanged;
      int Maximum { get; set; }
      int Minimum { get; set; }
   }

   internal interface IRadioGroupBinder : IControlBinder {
      void Bind(IEnum ichoice, params RadioButton[] group);
   }

   internal interface IRadioPairBinder : IControlBinder {
      void Bind(IBoolean iBoolean, RadioButton radioButtonTrue, RadioButton radioButtonFalse);
      bool Binded { get; }
   }

   /// <summary>
   /// There are two separate events, SelectionChanged for the chosen item and CollectionChanged for
   /// the item list itself, so a bound control can react to each.
   /// </summary>
   public interface ISingleSelection {
      IEnumerator GetEnumerator();
      object SelectedItem { get; set; }
      int SelectedIndex { get; set; }
      bool HasValidSelection();
      void Add(object item);
      event EventHandler SelectionChanged;
      event EventHandler CollectionChanged;
   }

   internal interface ITextBoxBinder : IControlBinder {
      void Bind(ITextField textField, TextBox textBox);
      /// <summary>
      /// This overload adds the autoTrim flag; the two-argument form leaves trimming to the
      /// implementation.
      /// </summary>
      void Bind(ITextField textField, TextBox textBox, bool autoTrim);
   }

   public interface ITextField {
      string Text { get; set;}
      event EventHandler TextChanged;
   }
}
