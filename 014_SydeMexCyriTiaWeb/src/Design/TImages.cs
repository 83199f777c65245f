namespace SydeMex.CyriTia.Web.Design
{
    /// <summary>
    /// The images of the cube editor's trees (cube structure, layout and the editor's own tree): the
    /// value is the image's index in the tree's image list.
    /// </summary>
    internal enum TImages
    {
        MeasuresRoot,
        Measure,
        CalcMeasure,
        ValAll,
        ValCalc,
        ValCalcP,
        Dimension,
        Folder,
        FolderOpened,
        FolderClose,
        FolderOpen,
        FolderDimen,
        NewDocument,
        hoInfoAttribute,
        Rows,
        Columns,
        Pages,
        Filter
    }
}
