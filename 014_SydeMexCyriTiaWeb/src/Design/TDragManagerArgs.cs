/*
 * Carries the data of a drag-and-drop move or copy. Each constructor records the action type plus
 * the cube objects that fit that kind of drag, and every field it does not receive stays null.
 * Readers use DragType to know which properties are filled. Only CubeHierarchyUD and RadarListItem
 * can change after construction, for example to record the hierarchy the pointer is over.
 */
using SydeMex.CyriTia.Web;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web.Design
{
    /// <summary>аргументы для Dragndrop (перенеси\копируй)
    /// </summary>
    internal class TDragManagerArgs
    {
        /// <summary>
        /// Hierarchy together with its dimension; CubeHierarchyUD, CubeHierarchy2, CubeMeasure,
        /// RadarListItem and Data stay null.
        /// </summary>
        public TDragManagerArgs(TDragActionType ADragType, TCubeHierarchy AHier, TCubeDimension ADim)
        {
            _DragType = ADragType;
            _CubeHierarchy = AHier;
            _CubeDimension = ADim;
        }

        public TDragManagerArgs(TDragActionType ADragType, TCubeHierarchy AHier, TCubeHierarchy AHierUD)
        {
            _DragType = ADragType;
            _CubeHierarchy = AHier;
            _CubeHierarchyUD = AHierUD;
        }

        /// <summary>
        /// Sets the source hierarchy, the target hierarchy and the dimension; CubeHierarchy2,
        /// CubeMeasure, RadarListItem and Data stay null.
        /// </summary>
        public TDragManagerArgs(TDragActionType ADragType, TCubeHierarchy AHier, TCubeHierarchy AHierUD, TCubeDimension ADim)
        {
            _DragType = ADragType;
            _CubeHierarchy = AHier;
            _CubeHierarchyUD = AHierUD;
            _CubeDimension = ADim;
        }

        /// <summary>
        /// The argument order differs from the overload above: the second hierarchy comes before
        /// the target hierarchy, and CubeDimension stays null.
        /// </summary>
        public TDragManagerArgs(TDragActionType ADragType, TCubeHierarchy AHier, TCubeHierarchy AHier2, TCubeHierarchy AHierUD)
        {
            _DragType = ADragType;
            _CubeHierarchy = AHier;
            _CubeHierarchyUD = AHierUD;
            _CubeHierarchy2 = AHier2;
        }
        public TDragManagerArgs(TDragActionType ADragType, TCubeHierarchy AHier)
        {
            _DragType = ADragType;
            _CubeHierarchy = AHier;
        }
        /// <summary>
        /// Measure drag: only DragType and CubeMeasure are set, and all hierarchy and dimension
        /// properties are null.
        /// </summary>
        public TDragManagerArgs(TDragActionType ADragType, TCubeMeasure AMeas)
        {
            _DragType = ADragType;
            _CubeMeasure = AMeas;
        }
        /// <summary>
        /// Item drag with an arbitrary payload exposed through Data; all cube properties stay null.
        /// </summary>
        public TDragManagerArgs(TDragActionType ADragType, TRadarListItem ARadarListItem, object AData)
        {
            _DragType = ADragType;
            _RadarListItem = ARadarListItem;
            _Data = AData;
        }



        /// <summary>
        /// Тип перетаскиваемого элемента(Dimensin,Measure,Hierarchy)
        /// </summary>
        private TDragActionType _DragType;
        internal TDragActionType DragType
        {
            get { return _DragType; }
        }
        /// <summary>
        /// Ссылка на исходную размерность
        /// </summary>
        private TCubeDimension _CubeDimension;
        public TCubeDimension CubeDimension
        {
            get { return _CubeDimension; }
        }
        /// <summary>
        /// Ссылка на исходную иерархию
        /// </summary>
        private TCubeHierarchy _CubeHierarchy;
        public TCubeHierarchy CubeHierarchy
        {
            get { return _CubeHierarchy; }
        }
        /// <summary>
        /// Ссылка на исходную иерархию
        /// </summary>
        private TCubeHierarchy _CubeHierarchy2;
        public TCubeHierarchy CubeHierarchy2
        {
            get { return _CubeHierarchy2; }
        }
        /// <summary>
        /// Ссылка на исходную иерархию
        /// </summary>
        private TCubeHierarchy _CubeHierarchyUD;
        /// <summary>
        /// На какую иерархию навели
        /// </summary>
        public TCubeHierarchy CubeHierarchyUD
        {
            get { return _CubeHierarchyUD; }
            // Writable, unlike the source properties, so the target hierarchy can be replaced
            // while the drag is in progress.
            set { _CubeHierarchyUD = value; }
        }
        /// <summary>
        /// Ссылка на исходную меру
        /// </summary>
        private TCubeMeasure _CubeMeasure;
        public TCubeMeasure CubeMeasure
        {
            get { return _CubeMeasure; }
        }
        TRadarListItem _RadarListItem;


        public TRadarListItem RadarListItem
        {
            get { return _RadarListItem; }
            set { _RadarListItem = value; }
        }
        /// <summary>
        /// Ссылка на исходную данную
        /// </summary>
        object _Data;
        public object Data { get { return _Data; } }
    }
}
