using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

[System.Runtime.InteropServices.ComVisible(true)]
public interface ICloneable
{
    Object Clone();
}

namespace SydeMex.CyriTia.Silverlight
{
    /// <summary>
    /// Raised by a chart when one of its axes is replaced.
    /// </summary>
    internal delegate void EventAxisReplaced(TChart sender, EventAxisReplacedArg e);

    /// <summary>
    /// Интеррфейс для перемещаемых элементов
    /// </summary>
    public interface IDraggableObject
    {
        UIElement CloneForDrag();
        ClientMeasure Measure { get; }
        ClientHierarchy Hierarchy { get; }
        TLayoutArea Area { get; }
        string UniqueName { get; }
    }
    /// <summary>
    /// Интеррфейс для элементов, куда поичащются оси
    /// </summary>
    internal interface IDragDropReceiver
    {
        void Drop(IDraggableObject draggedControl);
        /// <summary>
        /// Returns the area where the dragged object may be dropped.
        /// </summary>
        System.Windows.Rect AllowDrop(IDraggableObject draggedControl);
    }
    /// <summary>
    /// Интеррфейс для элементов, принимающих фокус
    /// </summary>
    internal interface ISelectable
    {
        /// <summary>
        /// The modifier keys tell the element how to combine this selection with the existing one.
        /// </summary>
        void ApplySelection(ModifierKeys mode);
    }
    /// <summary>
    /// Интерфейс, предоставляющий подсказку для элемента, полученную 
    /// от блоков всплывающих подсказок
    /// </summary>
    internal interface IStatusable
    {
        /// <summary>
        /// Gets the elements under the pointer and returns the hint text, or null if this
        /// implementer has none for them.
        /// </summary>
        string ApplyStatus(IEnumerable<UIElement> list);
    }
    /// <summary>
    /// Обработка щелчка правой кнопкой
    /// </summary>
    internal interface IRightClickHandler
    {
        /// <summary>
        /// Returns true if the click was handled.
        /// </summary>
        bool HandleRightClick(IEnumerable<UIElement> list, Point e);
    }
    /// <summary>
    /// Интерфейс, реализуемй графическими элементами, 
    /// которыу умеют клонировать себя (добавлять себя в визуальное дерево)
    /// </summary>
    internal interface ICloneExported
    {
        /// <summary>
        /// Обязан добаввит вызов для всех объеков, ялвяющихся потомками
        /// </summary>
        FrameworkElement Clone();
    }
    /// <summary>
    /// Элемент графики, в котором предусмотрено текстовое поле
    /// </summary>
    internal interface IEntryAble
    {
        System.Windows.FrameworkElement Entry { get; set; }
    }

    /// <summary>
    /// Links a chart data point to the cube cell, series and area it draws.
    /// </summary>
    internal interface IDataPointHandler : System.Windows.Controls.DataVisualizationModified.Charting.IDataPoint
    {
        ClientChartArea ChartArea { get; }
        ChartCell ChartCell { get; }
        RCell RCell { get; }
        ClientChartSeries Series { get; }
        ClientChartCellDetails Details { get; }
        bool IsSelected { get; set; }
        /// <summary>
        /// Set-only, so the owning point can be attached after creation.
        /// </summary>
        System.Windows.Controls.DataVisualizationModified.Charting.DataPoint DataPoint { set; }
    }
}
