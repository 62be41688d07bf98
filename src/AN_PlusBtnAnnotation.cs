/// <summary>
/// Three annotation choices with explicit values zero to two.
/// </summary>
public enum AN_PlusBtnAnnotation {
	ANNOTATION_NONE = 0,
	ANNOTATION_BUBBLE = 1,
	ANNOTATION_INLINE = 2
}
