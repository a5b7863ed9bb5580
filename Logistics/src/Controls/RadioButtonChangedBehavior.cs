/*
 * Lets a RadioButton run a bound command when it becomes checked. The command receives the
 * behavior's string CommandParameter. The behavior takes the button's binding context as its own,
 * so bindings set on Command and CommandParameter resolve against the same view model as the
 * button. Attaching subscribes to the button's BindingContextChanged and CheckedChanged events,
 * and detaching removes both subscriptions.
 */
using System;
using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace Logistics.Controls
{
    public class RadioButtonChangedBehavior : Behavior<RadioButton>
    {
        /// <summary>
        /// Bindable so that XAML can bind it to a view-model command.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            "Command",
            typeof(ICommand),
            typeof(RadioButtonChangedBehavior),
            null);

        /// <summary>
        /// Typed as string, so a bound value must already be a string.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
            "CommandParameter",
            typeof(string),
            typeof(RadioButtonChangedBehavior),
            null);

        public static readonly BindableProperty InputConverterProperty = BindableProperty.Create(
            "Converter",
            typeof(IValueConverter),
            typeof(RadioButtonChangedBehavior),
            null);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public string CommandParameter
        {
            get { return (string)GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public IValueConverter Converter
        {
            get { return (IValueConverter)GetValue(InputConverterProperty); }
            set { SetValue(InputConverterProperty, value); }
        }

        public RadioButton AssociatedObject { get; private set; }

        protected override void OnAttachedTo(RadioButton bindable)
        {
            base.OnAttachedTo(bindable);
            // Kept so that OnBindingContextChanged can read the button's context later.
            AssociatedObject = bindable;
            bindable.BindingContextChanged += OnBindingContextChanged;
            bindable.CheckedChanged += OnValueChanged;
        }

        protected override void OnDetachingFrom(RadioButton bindable)
        {
            base.OnDetachingFrom(bindable);
            // Unsubscribing here stops a detached button from keeping this behavior alive through
            // its event handlers.
            bindable.BindingContextChanged -= OnBindingContextChanged;
            bindable.CheckedChanged -= OnValueChanged;
            AssociatedObject = null;
        }

        /// <summary>
        /// Forwards the button's BindingContextChanged event to the override below, which copies
        /// the context across.
        /// </summary>
        private void OnBindingContextChanged(object sender, EventArgs e) => this.OnBindingContextChanged();

        private void OnValueChanged(object sender, CheckedChangedEventArgs e)
        {
            if (Command == null)
                return;

            // Only the transition to checked counts. In a group, selecting one button also
            // unchecks the previous one, and that event is ignored here.
            if (!e.Value)
                return;

            var value = CommandParameter;
            // CanExecute is asked first, so a command that is disabled at this moment is skipped
            // quietly.
            if (Command.CanExecute(value))
                Command.Execute(value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Behaviors do not inherit the binding context of their control, so it is copied by
            // hand.
            BindingContext = AssociatedObject.BindingContext;
        }
    }
}
