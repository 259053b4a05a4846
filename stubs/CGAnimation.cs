// Stand-in: the AVI animation control (a renderer); a plain control with the members the forms set.
namespace CG.Animation
{
	public class CGAnimation : System.Windows.Forms.Control
	{
		public bool AutoPlay { get; set; }
		public string FileName { get; set; }
	}
}
