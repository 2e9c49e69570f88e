/// <summary>
/// Bundles an ExpressionNode with its node text, text, an annotation string and a nested list of
/// annotation strings. The constructor sets each of these once, keeping the list reference it is
/// given.
/// </summary>
internal class RecentExpressionCache
{
	internal ExpressionNode Node;

	internal string NodeText;
	internal string Text;
	internal string Annotation;
	internal System.Collections.Generic.List<System.Collections.Generic.List<string>> AnnotationList;
	internal RecentExpressionCache(ExpressionNode expressionNode, string node, string text, string annotation, System.Collections.Generic.List<System.Collections.Generic.List<string>> annotationList)
	{
		Node = expressionNode;
		NodeText = node;
		Text = text;
		Annotation = annotation;
		AnnotationList = annotationList;
	}
}
