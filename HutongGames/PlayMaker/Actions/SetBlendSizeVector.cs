/*
 * Writes two float values into the bend X and Y settings of a CurvedWorld_Controller on the owner
 * object, once on entry or on every frame when everyFrame is set.
 */
namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("CurveWorld")]
	public class SetBlendSizeVector : FsmStateAction {
		[RequiredField]
		[Tooltip("GameObject that sends the message.")]
		public FsmOwnerDefault gameObject;
	
		[Title("Curve Vector X")]
		public FsmFloat curVectX;
		[Title("Curve Vector Y")]
		public FsmFloat curVectY;

		[Tooltip("Repeat every frame. Useful if the value is animated.")]
		public bool everyFrame;

		/// <summary>
		/// Counts calls that reached a target, so the update log prints once per 60 of them, on the
		/// 60th, the 120th and so on.
		/// </summary>
		private int logcount = 0;
		public override void Reset()
		{
			gameObject = null;
			curVectX = null;
			curVectY = null;
			everyFrame = false;
			logcount = 0;
			UnityEngine.Debug.Log ("DoSetCurveVector Reset"); 

		}

		public override void OnEnter()
		{
			DoSetCurveVector();
			
			if (!everyFrame)
			{
				Finish();
			}
		}

		public override void OnUpdate()
		{
			if (everyFrame)
			{
				DoSetCurveVector();
			}
		}

		void DoSetCurveVector()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			// Without a target nothing is written, and OnEnter still finishes unless everyFrame is
			// set.
			if (go == null)
				return;
			logcount++;
			if (logcount % 60 == 0)
				UnityEngine.Debug.Log ("DoSetCurveVector Update"); 

			// The controller is looked up on each call, and the target object must carry one.
			go.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller> ()._V_CW_Bend_X = curVectX.Value;
			go.GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller> ()._V_CW_Bend_Y = curVectY.Value;
		}
	}

}
