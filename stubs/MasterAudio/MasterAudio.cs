// Stand-in for Dark Tonic's Master Audio package (only its namespace is referenced).
namespace DarkTonic.MasterAudio
{
	public class MasterAudio
	{
	}
}
