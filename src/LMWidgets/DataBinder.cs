using UnityEngine;

namespace LMWidgets
{
    /// <summary>
    /// Receives the change events of the widget it is registered with.
    /// </summary>
    public abstract class DataBinder<WidgetType, PayloadType> where WidgetType : IDataBoundWidget<WidgetType, PayloadType>
    {
    }
}
