using Peppermint.DataBinding;

namespace Hope.Common.Code
{
    /// <summary>
    /// A view's bindable component: OnStart runs from Unity's Start, OnShowStart when the view is shown.
    /// </summary>
    public abstract class BaseViewModel<T> : BindableMonoBehaviour
    {
        public virtual void OnShowStart()
        {
        }

        protected virtual void OnStart()
        {
        }

        private void Start() => OnStart();
    }
}
