// A replacement for NGUI's NGUITools, of which the scripts call only setGlobalVolume: it keeps the
// volume at which NGUI's own sounds play.
public static class NGUITools {
	public static float globalVolume = 1f;

	public static void setGlobalVolume (float volume){
		globalVolume = volume;
	}
}
