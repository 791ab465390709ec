// The story's other scenes: the older 50-button grid, the end of the tutorial and the demo's promo screens.
using UnityEngine;

public partial class Scenes {
	partial void AddStoryScenes() {
		builders["levelSelectGrid"] = LevelSelectGrid;
		builders["tutorialComplete"] = () => MainCamera(new Vector3(0, 0, -10), Vector3.zero);
		for (int n = 1; n <= 4; n++) {
			int promo = n;
			builders["demoPromo" + n] = () => DemoPromo(promo);
		}
	}

	void LevelSelectGrid() {
		MainCamera(new Vector3(0, 0, -10), Vector3.zero);
		Add<levelSelectMenu>(Obj("levelSelectMenu", Vector3.zero)).menuSkin = Skin();
	}

	void DemoPromo(int promo) {
		MainCamera(new Vector3(0, 0, -10), Vector3.zero);
		demoPromoScreen screen = Add<demoPromoScreen>(Obj("demoPromoScreen", Vector3.zero));
		screen.promoScreen = promo;
		screen.promoScreenImage = Tex("promoScreen" + promo);
		screen.nextLevelString = promo < 4 ? levels.getLevelData(new int[] {10, 20, 35}[promo - 1]) : "";
	}
}
