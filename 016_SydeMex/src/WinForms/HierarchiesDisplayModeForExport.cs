namespace SydeMex.WinForms
{
    /// <summary>
    /// How hierarchies are laid out in an exported slice: as the grid shows them (Default), or
    /// switched to the table-like or tree-like layout for the export only.
    /// </summary>
    public enum HierarchiesDisplayModeForExport
    {
        Default = 0,
        TableLike = 1,
        TreeLike = 2
    }
}
