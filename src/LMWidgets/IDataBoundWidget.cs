using UnityEngine;

namespace LMWidgets
{
    /// <summary>
    /// The self-referencing constraint ties each binder to the widget's own concrete type.
    /// </summary>
    public interface IDataBoundWidget<WidgetType, PayloadType> where WidgetType: IDataBoundWidget<WidgetType, PayloadType>
    {
        /// <summary>
        /// Register a data binder with this widget so that widget change events are forwarded to data binder
        /// </summary>
        void RegisterDataBinder(DataBinder<WidgetType, PayloadType> dataBinder);

        /// <summary>
        /// Unregister previously attached data binder.
        /// </summary>
        void UnregisterDataBinder();

        /// <summary>
        /// Set the value of the widget
        /// </summary>
        void SetWidgetValue(PayloadType value);
    }
}
