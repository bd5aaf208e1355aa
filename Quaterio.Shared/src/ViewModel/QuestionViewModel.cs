/*
 * Wraps a Question model for binding, copying its text and wrapping each choice in a
 * ChoiceViewModel.
 */
using System.Collections.Generic;
using System.Linq;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;

namespace Quaterio.Shared.ViewModel
{
    public class QuestionViewModel : VMBase
    {
        /// <summary>
        /// A null model leaves Text and Choices null, and a model with null Choices leaves Choices
        /// null. Choices is a separate list built once, not a live view of the model.
        /// </summary>
        public QuestionViewModel(Question model)
        {
            this.Model = model;

            if (this.Model != null)
            {
                this.Text = this.Model.Text;

                if (this.Model.Choices != null)
                {
                    this.Choices = this.Model.Choices.Select(x => new ChoiceViewModel(x)).ToList();
                }
            }
        }

        string _Text;
        public string Text
        {
            get => this._Text;
            set => this.Set(ref this._Text, value);
        }

        IList<ChoiceViewModel> _Choices;
        public IList<ChoiceViewModel> Choices
        {
            get => this._Choices;
            set => this.Set(ref this._Choices, value);
        }

        public Question Model { get; private set; }
    }
}
