/*
 * Fades a TextBlock out whenever its bound text changes, then blanks the text once the fade ends.
 * OnAttached builds one opacity animation and hooks binding updates. Updated starts or restarts
 * that animation. AnimationOut_Completed clears the text and lowers the in-progress flag that
 * Updated checks.
 */
using Microsoft.Xaml.Behaviors;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;

namespace TELVANOR.TDLControl.UI.Behaviors
{
    public class AnimatedTextChangeBehavior : Behavior<TextBlock>
    {
        private string _myCurrentMessage = string.Empty;
        /// <summary>
        /// Ten seconds by default. It is read only in OnAttached, so setting AnimationDuration
        /// after attaching has no effect.
        /// </summary>
        private Duration _myAnimationDuration = new Duration(new TimeSpan(0, 0, 10));
        private DoubleAnimation AnimationOut;
        private bool _bFadeOut = true;
        private bool _bAnimating = false;

        public Duration AnimationDuration
        {
            get { return _myAnimationDuration; }
            set { _myAnimationDuration = value; }
        }

        public bool FadeOut
        {
            get { return _bFadeOut; }
            set { _bFadeOut = value; }
        }

        public bool AnimationInProgress
        {
            get { return _bAnimating; }
            private set { _bAnimating = value; }
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            // From 1 makes every restart begin fully visible; HoldEnd keeps opacity at 0 after the
            // fade until the next start.
            AnimationOut = new DoubleAnimation(1, 0, AnimationDuration, FillBehavior.HoldEnd);
            AnimationOut.Completed += new EventHandler(AnimationOut_Completed);

            // WPF raises TargetUpdated only for bindings with NotifyOnTargetUpdated set, so
            // without it no fade starts.
            Binding.AddTargetUpdatedHandler(AssociatedObject, Updated);
        }

        private void AnimationOut_Completed(object? sender, EventArgs e)
        {
            AnimationInProgress = false;

            // SetCurrentValue blanks the text without replacing the binding, so later source
            // changes still arrive here.
            AssociatedObject.SetCurrentValue(TextBlock.TextProperty, string.Empty);
        }

        private void Updated(object? sender, DataTransferEventArgs e)
        {
            string? strNewText = AssociatedObject.GetValue(TextBlock.TextProperty) as string;

            // Repeated text during a fade is ignored: "A" then "A" fades once, while "A" then "B"
            // restarts from full opacity.
            if (!AnimationInProgress || (AnimationInProgress && _myCurrentMessage != strNewText))
            {
                if (!string.IsNullOrEmpty(strNewText))
                {
                    AnimationInProgress = true;

                    AssociatedObject.BeginAnimation(UIElement.OpacityProperty, AnimationOut);
                }

                _myCurrentMessage = strNewText;
            }
        }
    }
}
