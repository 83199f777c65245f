using System;

namespace MDX
{
    /// <summary>Marks a method of the evaluator as an MDX function of a category (for the formula editor).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal class MDXFuncAttribute : Attribute
    {
        internal MDXFuncCategoryName categoryName;

        internal MDXFuncAttribute(MDXFuncCategoryName category)
        {
            categoryName = category;
        }
    }
}
