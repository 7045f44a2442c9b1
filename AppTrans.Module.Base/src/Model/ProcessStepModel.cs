/*
 * Bindable state of one step in a transfer progress display: index, name, progress, state flags,
 * and the margin that places the step's own element under a target element. Progress is stored as
 * a percent and read back through ProcessValue in degrees. Assigning TargeUIElement or
 * SelfUIElement recomputes StepMargin from their layout. ParentUIE gives the coordinate frame for
 * that calculation, so it needs to be set before the two elements.
 */
using System;
using System.Windows;
using AppTrans.Interactive.Enums.Transfer;
using Prism.Mvvm;

namespace AppTrans.Module.Base.Model
{
    public class ProcessStepModel : BindableBase
    {
        #region Properties
        private int _stepIndex;

        public int StepIndex
        {
            get => _stepIndex;
            set => SetProperty(ref _stepIndex, value);
        }

        private string _stepName;
        public string StepName
        {
            get => _stepName;
            set => SetProperty(ref _stepName, value);
        }

        private double _processValue;
        public double ProcessValue
        {
            // Converts percent to degrees: 25 reads as 90 and 100 reads as 360.
            get => _processValue * 360 / 100;
            set => SetProperty(ref _processValue, value);
        }


        /// <summary>
        /// The step's progress in percent: the value that ProcessValue shows in degrees.
        /// </summary>
        public double Progress
        {
            get => _processValue;
            // Goes through ProcessValue, so the change notice carries ProcessValue's name, because
            // SetProperty takes the caller's member name. No notice is raised for Progress itself.
            set => ProcessValue = value;
        }

        private bool _isIndeterminateProgress;
        public bool IsIndeterminateProgress
        {
            get => _isIndeterminateProgress;
            set => SetProperty(ref _isIndeterminateProgress, value);
        }

        /// <summary>
        /// The step's state kept in Processing and Complete; UnProceeded clears both.
        /// </summary>
        public ProcessState ProgressState
        {
            // Complete wins when both flags are true, and IsError plays no part in the result.
            get => Complete ? ProcessState.Proceeded : Processing ? ProcessState.Processing : ProcessState.UnProceeded;
            set
            {
                Processing = value == ProcessState.Processing;
                Complete = value == ProcessState.Proceeded;
            }
        }

        private bool _complete;
        public bool Complete
        {
            get => _complete;
            set => SetProperty(ref _complete, value);
        }

        private bool _isError;

        public bool IsError
        {
            get => _isError;
            set => SetProperty(ref _isError, value);
        }

        private bool _processing;

        public bool Processing
        {
            get => _processing;
            set => SetProperty(ref _processing, value);
        }
        private double _stepWidth;
        public double StepWidth
        {
            get => _stepWidth;
            set => SetProperty(ref _stepWidth, value);
        }

        public TransferStepEnums TransferStep { get; set; }

        private Thickness _stepMargin;
        public Thickness StepMargin
        {
            get => _stepMargin;
            set => SetProperty(ref _stepMargin, value);
        }
        private FrameworkElement uIElement;
        public FrameworkElement TargeUIElement
        {
            get => uIElement;
            // TargeChange runs only when the element actually changes.
            set => SetProperty(ref uIElement, value, TargeChange);
        }

        private UIElement _parentUIE;

        public UIElement ParentUIE
        {
            get => _parentUIE;
            set => SetProperty(ref _parentUIE, value);
        }

        private FrameworkElement selfFE;

        public FrameworkElement SelfUIElement
        {
            get => selfFE;
            set => SetProperty(ref selfFE, value, TargeChange);
        }

        private void TargeChange()
        {
            if (SelfUIElement != null && uIElement != null)
            {
                var p = uIElement.TranslatePoint(new Point(0, 0), ParentUIE);
                // Centres the self element under the target, counting any self width above 91 as
                // 140. For example, p.X 100, target width 200 and self width 80 give 100 + 60 =
                // 160, while self width 120 gives 100 + 30 = 130. ActualWidth is 0 before layout,
                // so early calls use zero widths.
                double left = p.X + (uIElement.ActualWidth - (SelfUIElement.ActualWidth > 91 ? 140 : SelfUIElement.ActualWidth)) / 2;
                // Rounded up to a whole unit, and only the left edge is set.
                StepMargin = new Thickness(Math.Ceiling(left), 0, 0, 0);
            }
        }
        #endregion
        #region Constructor
        public ProcessStepModel()
        {

        }
        #endregion

    }

    /// <summary>
    /// A step's state on the transfer page.
    /// </summary>
    public enum ProcessState
    {
        UnProceeded,
        Processing,
        Proceeded
    }
}
