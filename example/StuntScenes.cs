// The stunt scenes StuntScene01 to StuntScene06 the host builds in code: a track with save
// points, water and a finish, run by LevelManager.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static void RegisterStunts()
		{
			for (int i = 1; i <= 6; i++) Engine.RegisterScene("StuntScene0" + i, Stunt);
		}

		static void Stunt()
		{
			GameObject car = DrivenCar();
			DrivingUI(car, true);
			LevelManager manager = Obj("LevelManager").AddComponent<LevelManager>();
			manager.mscript_levelWinUI = ResultPage("WinPage", "Btn_RetryStuntStart", "Btn_BackToGameStunt");
			manager.mscript_levelFailUI = ResultPage("FailPage", "Btn_RetryStunt", "Btn_RetryStuntStart", "Btn_BackToGameStunt");
			for (int i = 1; i <= 2; i++) Obj("SavePoint" + i, 0, 0, 60 * i).AddComponent<SavePoint>();
			Obj("Water", 0, -5, 150).AddComponent<StuntLevelFail>();
			GameObject finish = Obj("Finish", 0, 0, 200);
			finish.AddComponent<MeshRenderer>();
			finish.AddComponent<StuntComplete>();
		}
	}
}
