/*
 * Declared with no access modifier, so the enum is internal; Any is 0.
 */
namespace SydeMex.CommonChart
{
    enum TMaybeAdaptorView { Any, VerticalBar, HorizontalBar, InsteadBar }
    
}
