namespace MDX
{
	/// <summary>Специализированный класс для списка осей MDX-выражения.</summary>
	internal class MDXAxesListNode : MDXListNode<MDXAxisNode>
	{
	}
}
