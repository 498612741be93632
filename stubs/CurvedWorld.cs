// Stand-in for Curved World's controller, which hands the world's bend to its shaders: here it
// only holds the bend.
namespace VacuumShaders.CurvedWorld {
	public class CurvedWorld_Controller : UnityEngine.MonoBehaviour {
		public float _V_CW_Bend_X;
		public float _V_CW_Bend_Y;
	}
}
