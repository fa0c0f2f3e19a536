public static class Utilities
{
	// the level screens were laid out for an iPhone's 3:2, landscape
	public const float ReferenceAspectRatio = 1.5f;
}
