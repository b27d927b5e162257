// The host's scenes, built in code as the editor's scene files would hold them: objects named as the scripts
// look them up, every public field that a script reads wired, blank placeholder art and short silent clips.
using System;
using UnityEngine;

/// <summary>
/// Register maps each scene name to the method that builds it in Loop.scenes. Each builder makes
/// objects with the helpers below and wires the components' fields.
/// </summary>
public static class Scenes
{
	/// <summary>Physics layers: the camera's label volume and the points it meets; the buildings volume and the buildings.</summary>
	public const int NamesLayer = 8, BuildingsLayer = 9;
	/// <summary>
	/// Used for the country markers, the buildings (placed 6 above), the pole and the cube collider
	/// inside the globe.
	/// </summary>
	public const float EarthRadius = 190;
	/// <summary>
	/// Each name becomes an object under Countries. Its index matches a row of CountryPlaces.
	/// </summary>
	public static readonly string[] Countries = { "Russia", "China", "United_States", "Brazil", "France" };
	/// <summary>Latitude, longitude of each country's marker.</summary>
	static readonly float[,] CountryPlaces = { { 60, 90 }, { 35, 105 }, { 40, -100 }, { -10, -55 }, { 46, 2 } };
	/// <summary>
	/// Each name matches an object built in EarthDetail: the two buildings, Sputnic_03, Tu_134,
	/// Moon, UFO, the ship hulls and Meteor_1.
	/// </summary>
	public static readonly string[] PreviewObjects = { "Eiffel_Tower", "Kremlin", "Sputnic_03", "Tu_134", "Moon", "UFO", "Ship_01", "Hull", "Ship_03", "Meteor_1" };

	public static void Register()
	{
		Loop.scenes["start"] = StartScene;
		Loop.scenes["start_vr"] = StartVr;
		Loop.scenes["earth_detail"] = EarthDetail;
		Loop.scenes["tutorial"] = Tutorial;
		Loop.scenes["earth_detail_vr"] = EarthDetailVr;
		Loop.scenes["tools"] = Tools;
		// Same-layer pairs are left colliding. The names volume meets the country points, and the
		// buildings volume meets the building boxes. Neither meets the default-layer objects, such
		// as the Levels cube or the Moon.
		Physics.IgnoreLayerCollision(NamesLayer, BuildingsLayer);
		Physics.IgnoreLayerCollision(NamesLayer, 0);
		Physics.IgnoreLayerCollision(BuildingsLayer, 0);
	}

	#region Helpers
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		// With worldPositionStays false, x, y and z below are local to the parent. Without a
		// parent, they are world coordinates.
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(GameObject go, Action<T> init = null) where T : Component
	{
		var c = go.AddComponent<T>();
		// init runs right after AddComponent and before the component is returned for further
		// setup.
		if (init != null) init(c);
		return c;
	}

	/// <summary>
	/// The name is what Show prints, which lets a material be recognized in the output.
	/// </summary>
	static Material Mat(string name) { return new Material(Shader.Find("Standard")) { name = name }; }

	static MeshRenderer Mesh(GameObject go, bool enabled = true)
	{
		// The material is named after the object. A disabled renderer keeps the object present but
		// unseen, as the buildings and preview objects are.
		return Add<MeshRenderer>(go, r => { r.sharedMaterial = Mat(go.name); r.enabled = enabled; });
	}

	static BoxCollider Box(GameObject go, float size, bool trigger = false, int layer = 0)
	{
		// The layer goes on the whole object, not just the collider. The returned collider lets
		// callers change the cube's size.
		go.layer = layer;
		return Add<BoxCollider>(go, c => { c.size = new Vector3(size, size, size); c.isTrigger = trigger; });
	}

	/// <summary>
	/// 4410 samples, one channel, at 44100 Hz: a clip of 0.1 seconds.
	/// </summary>
	static AudioClip Clip(string name) { return AudioClip.Create(name, 4410, 1, 44100, false); }

	static UISprite Sprite(GameObject go, string spriteName, int width = 100)
	{
		return Add<UISprite>(go, s => { s.spriteName = spriteName; s.width = width; });
	}

	static UILabel Label(GameObject go, string text, string key = null)
	{
		var l = Add<UILabel>(go, c => c.text = text);
		if (key != null) Add<LabelWordSelector>(go, s => s.key = key);
		return l;
	}

	static TweenAlpha Fade(GameObject go, float from, float to, float duration = 1, bool start = true)
	{
		var w = go.GetComponent<UIWidget>();
		// The alpha is set only on a widget already present, so callers add the sprite or label
		// first. The tween is disabled, so nothing fades until a script enables it.
		if (w != null && start) w.alpha = from;
		return Add<TweenAlpha>(go, t => { t.from = from; t.to = to; t.duration = duration; t.enabled = false; });
	}

	static GameObject Camera3D(string name, GameObject parent, float fov, float z = 0)
	{
		var go = Obj(name, parent, 0, 0, z);
		Add<Camera>(go, c => c.fieldOfView = fov);
		return go;
	}

	/// <summary>A toggle button: a sprite with an "Icon" child, as the layer buttons are.</summary>
	static GameObject Toggle(string name, GameObject parent, float y)
	{
		var go = Obj(name, parent, 0, y);
		Sprite(go, "Trigger_on");
		// The Icon child sits 34 units left of the button.
		Sprite(Obj("Icon", go, -34), "Icon");
		return go;
	}

	static Vector3 OnSphere(float lat, float lon, float radius)
	{
		// Rotates the point (0, 0, -radius), which faces -z. Latitude 90 lands at (0, radius, 0),
		// the spot where Pole and NLights sit. Longitude turns the point about the vertical axis.
		return Quaternion.Euler(lat, -lon, 0) * new Vector3(0, 0, -radius);
	}

	static GameObject MusicPlayerObject()
	{
		var music = Obj("MusicPlayer");
		var source = Add<AudioSource>(music, s => { s.clip = Clip("Theme"); s.loop = true; });
		Add<AudioLowPassFilter>(music);
		Add<MusicPlayer>(music);
		// The looping theme starts playing as soon as the scene is built.
		source.Play();
		return music;
	}
	#endregion

	/// <summary>The objects that the intro creates and keeps across scenes.</summary>
	static GameObject Persistent()
	{
		var music = MusicPlayerObject();
		Add<IAP>(Obj("IAP"));
		Add<FS>(Obj("FS"));
		Add<PauseManager>(Obj("PauseManager"));
		var uiRoot2 = Obj("UI Root_2");
		// The checker is pointed at the loopback address.
		Add<InternetChecker>(Obj("InternetChecker", uiRoot2), c => c.hostPing = "127.0.0.1");
		var panel = Obj("InternetPanel", uiRoot2);
		Label(Obj("Message", panel), "", "noInternet");
		Add<CloseMessageBut>(Obj("CloseMessageBut", panel));
		// The panel starts hidden, and DontDestroy holds the reference to it.
		panel.SetActive(false);
		Add<DontDestroy>(uiRoot2, d => d.InternetPanel = panel);
		Add<Manager>(Obj("Manager", uiRoot2));
		Add<OptionsFirstStart>(Obj("OptionsFirstStart"));
		Add<NoSleep>(Obj("NoSleep"));
		Add<FontSelector>(Obj("FontSelector"), f => { f._ArialFont = new Font { name = "Arial" }; f._DefaultFont = new Font { name = "Designer" }; });
		Add<PushNotificationsIOS>(Obj("PushNotificationsIOS"));
		Add<PushNotificationsWrapper>(Obj("PushNotificationsWrapper"));
		Add<MacHealerScript>(Obj("MacHealerScript"));
		// Only the music object is returned, because the intro controllers are wired to it.
		return music;
	}

	/// <summary>The fading pieces of an intro: black cover, logo, "presents", the name, the progress icon.</summary>
	static GameObject[] IntroUi(GameObject uiRoot)
	{
		// Callers read the parts by index: 0 black, 1 logo, 2 presents, 3 name, 4 progress icon.
		var parts = new GameObject[5];
		string[] names = { "Black", "Logo", "LabelPresents", "LabelName", "ProgressIcon" };
		for (int i = 0; i < 5; i++)
		{
			parts[i] = Obj(names[i], uiRoot);
			if (i == 2 || i == 3) Label(parts[i], names[i]);
			else Sprite(parts[i], names[i]);
			// The black cover starts opaque and fades to clear. The other four start clear and
			// fade in.
			if (i == 0) Fade(parts[i], 1, 0, 1);
			else Fade(parts[i], 0, 1, 1);
		}
		return parts;
	}

	static void StartScene()
	{
		var music = Persistent();
		// The globe sits 500 units in front of a camera placed at the origin.
		var earth = Obj("Earth", null, 0, 0, 500);
		Mesh(earth);
		Add<EarthRotationManager>(earth, e => e.earth = earth);
		var camera = Camera3D("Main Camera", null, 179);
		var ui = IntroUi(Obj("UI Root"));
		var intro = Obj("Intro");
		Add<Start_MoveController>(intro, m => { m.mainCamera = camera; m.enabled = false; });
		Add<StartScene_Controller>(intro, s =>
		{
			s.earth = earth; s.musicPlayer = music; s.black = ui[0]; s.logo = ui[1];
			s.labelPresents = ui[2]; s.labelName = ui[3]; s.progressIcon = ui[4];
		});
	}

	static void StartVr()
	{
		var music = Persistent();
		var earth = Obj("Earth", null, 0, 0, 500);
		Mesh(earth);
		var camera = Obj("Main Camera");
		// Two eye cameras sit under one Main Camera, passed in as caemra_l and caemra_r.
		var left = Camera3D("Camera_L", camera, 179);
		var right = Camera3D("Camera_R", camera, 179);
		var uiRoot = Obj("UI Root");
		var ui = IntroUi(uiRoot);
		var background = Obj("Background", uiRoot);
		Sprite(background, "Background");
		Fade(background, 1, 0);
		Add<VR_StartScene>(Obj("VR_StartScene"), v => v.background = background);
		var intro = Obj("Intro");
		Add<Start_MoveController_vr>(intro, m => { m.mainCamera = camera; m.caemra_l = left; m.caemra_r = right; m.enabled = false; });
		Add<StartScene_Controller_vr>(intro, s =>
		{
			s.earth = earth; s.musicPlayer = music; s.black = ui[0]; s.logo = ui[1];
			s.labelPresents = ui[2]; s.labelName = ui[3]; s.progressIcon = ui[4];
		});
	}

	static void EarthDetail()
	{
		Add<OptionsFirstStart>(Obj("OptionsFirstStart"));
		Add<ArrayWords>(Obj("ArrayWords"));
		// These three clips are shared by every button, bar and controller below.
		var tap = Clip("Tap");
		var on = Clip("On");
		var off = Clip("Off");

		// The globe: Earth turns under Globe; the camera rig starts under Earth.
		var globe = Obj("Globe");
		var earth = Obj("Earth", globe);
		var levels = Obj("Levels", earth);
		var levelsRenderer = Mesh(levels);
		for (int i = 0; i < 4; i++)
			levelsRenderer.sharedMaterial.SetTexture("_MainTex" + i, Resources.Load("Textures/Level1/1_" + (i + 1)) as Texture);
		// The collider is the cube inside the sphere, so objects on the surface around it can be tapped.
		Box(levels, EarthRadius * 2 / Mathf.Sqrt(3));
		var tileLevels = new GameObject[4];
		// Each level has four times the tiles of the one before. Tiles are named "1_1" to "1_16"
		// up to "4_1" to "4_1024", 1360 objects in all.
		int[] tileCounts = { 16, 64, 256, 1024 };
		for (int l = 0; l < 4; l++)
		{
			tileLevels[l] = Obj("Level" + (l + 1), levels);
			for (int i = 1; i <= tileCounts[l]; i++) Mesh(Obj((l + 1) + "_" + i, tileLevels[l]));
		}
		Add<LevelsController>(levels, c =>
		{
			c.level1 = tileLevels[0]; c.level2 = tileLevels[1]; c.level3 = tileLevels[2]; c.level4 = tileLevels[3];
			c.material = Mat("Tiles");
		});
		var detail = Obj("Detail", earth);
		for (int i = 1; i <= 8; i++) Mesh(Obj("2_" + i, detail));
		Add<LoadTexture_>(detail, c => c.level2 = detail);

		var countries = Obj("Countries", earth);
		for (int i = 0; i < Countries.Length; i++)
		{
			var country = Obj(Countries[i], countries);
			country.transform.localPosition = OnSphere(CountryPlaces[i, 0], CountryPlaces[i, 1], EarthRadius);
			// Each country's point is a 10-unit box on the names layer, which the names volume
			// detects.
			Box(Obj("ColliderPoint", country), 10, false, NamesLayer);
		}
		var buildings = Obj("Buildings", earth);
		string[] buildingNames = { "Eiffel_Tower", "Kremlin" };
		for (int i = 0; i < 2; i++)
		{
			var b = Obj(buildingNames[i], buildings);
			// The buildings sit at radius 196, 6 above the surface. They are hidden meshes with
			// 12-unit boxes on the buildings layer.
			b.transform.localPosition = OnSphere(i == 0 ? 48.9f : 55.8f, i == 0 ? 2.3f : 37.6f, EarthRadius + 6);
			Mesh(b, false);
			Box(b, 12, false, BuildingsLayer);
		}
		var capitals = Obj("Capitals", earth);
		var grid = Obj("Grid", earth);
		Mesh(grid);
		var oceans = Obj("Oceans", earth);
		var water1 = Obj("Water1", oceans);
		var water2 = Obj("Water2", oceans);
		Mesh(water1);
		Mesh(water2);
		Add<WaterController>(oceans, w => { w.water1 = water1; w.water2 = water2; });
		var buildingLights = Obj("BuildingLights", earth);
		for (int i = 0; i < 2; i++) Mesh(Obj("Light" + i, buildingLights));
		var pole = Obj("Pole", earth, 0, EarthRadius, 0);
		Mesh(pole);
		Add<EarthDetail_PoleController>(pole, p => p.target = globe);

		// The camera rig: Camera_traveling orbits; its child Main Camera zooms along local z.
		var traveling = Obj("Camera_traveling", earth);
		Add<EarthDetail_CameraController>(traveling);
		// The camera starts 2000 units back along the rig's local z.
		var mainCamera = Camera3D("Main Camera", traveling, 60, -2000);
		// The zoom waits for RunLevel's intro, which switches it on when the camera has come in.
		var zoom = Add<EarthDetail_ZoomController>(mainCamera, z => { z.speedScrollMouse = 50; z.minFov = -900; z.maxFov = -202; z.enabled = false; });
		// The label volume turns with the rig and holds the globe's near half and the camera: the near side's labels show.
		var namesVolume = Obj("VisibleControllerNameCounties", traveling);
		// The box spans ±250 in x and y and runs from local z -1000 to 0. That covers the
		// radius-190 hemisphere facing -z.
		Box(namesVolume, 1, true, NamesLayer).size = new Vector3(500, 500, 1000);
		namesVolume.GetComponent<BoxCollider>().center = new Vector3(0, 0, -500);
		// The unit box is scaled to 150×220×150 and turned 90° about x, so its long side points
		// along the camera's view. Centred 110 ahead, it reaches from the camera to 220 in front
		// of it.
		var buildingsVolume = Obj("VisibleControllerBuildings", mainCamera, 0, 0, 110);
		buildingsVolume.transform.localEulerAngles = new Vector3(90, 0, 0);
		buildingsVolume.transform.localScale = new Vector3(150, 220, 150);
		Box(buildingsVolume, 1, true, BuildingsLayer);
		Add<EarthDetail_VisibleController>(buildingsVolume);
		var selectMarker = Obj("ObjSelectCountry");
		Add<ObjSelectCountryToCenter>(selectMarker, o => o.target = globe);

		// Things around the globe.
		Add<EarthDetail_StarsRotation>(Obj("StarsRotation"), s => s.starts = Obj("Stars"));
		var moonOrbit = Obj("MoonOrbit");
		Add<EarthDetail_MoonRotationController>(moonOrbit);
		// The Moon and the objects that follow are on the default layer. They can be tapped but
		// never enter either volume.
		Box(Obj("Moon", moonOrbit, 400, 250, 500), 60);
		var meteors = Obj("Meteors");
		Add<MeteorController>(meteors);
		for (int i = 1; i <= 3; i++) Box(Obj("Meteor_" + i, meteors, -300 + 60 * i, 150, -250), 10);
		var sputnik = Obj("SputnicOrbit");
		Add<EarthDetail_SputnicController>(sputnik);
		Box(Obj("Sputnic_03", sputnik, 0, 0, -260), 10);
		var aircraft = Obj("AircraftOrbit");
		Add<EarthDetail_AircraftsController>(aircraft);
		Box(Obj("Tu_134", aircraft, 0, 130, -170), 8);
		string[] ships = { "Ship1", "Ship2", "Ship3" }, hulls = { "Ship_01", "Hull", "Ship_03" };
		for (int i = 0; i < 3; i++)
		{
			var ship = Obj(ships[i], earth);
			// Ship i gets hull i. The x values run -60, 0, 60, and y alternates -90, -110, -90.
			Box(Obj(hulls[i], ship, -60 + 60 * i, -90 - 20 * (i % 2), -180), 6);
			Add<EarthDetail_ShipsController>(ship);
		}
		Box(Obj("UFO", null, 150, -150, -230), 15);
		var lightObjects = Obj("LightObjects");
		for (int i = 0; i < 4; i++) Mesh(Obj("Glow" + i, lightObjects));
		Add<LightObjectsController>(lightObjects);
		// Placed at the north pole, like Pole.
		var nLights = Obj("NLights", earth, 0, EarthRadius, 0);
		var light1 = Obj("NLight1", nLights);
		var light2 = Obj("NLight2", nLights);
		Add<N_Light_Controller>(nLights, n => { n.light1 = light1; n.light2 = light2; });
		var soundObjects = Obj("SoundObjects");
		var shipSound = Obj("ShipSound", soundObjects);
		Add<AudioSource>(shipSound);
		Add<SoundObjectsController>(soundObjects, s => s.ship = Clip("Ship"));
		var sunStatic = Obj("SunStatic");
		Add<Light>(sunStatic);
		var sunDynamic = Obj("SunDynamic");
		Add<Light>(sunDynamic);
		// Only the static sun is active at the start.
		sunDynamic.SetActive(false);

		// The 3D preview of a picked object or flag.
		var preview3d = Obj("Preview3D", null, 0, -5000, 0);
		var objectsPreview = Obj("ObjectsPreview", preview3d);
		foreach (var name in PreviewObjects)
		{
			var o = Obj(name, objectsPreview);
			Mesh(o, false);
			Add<BuildingsRotation>(o);
		}
		var flag = Obj("Flag", objectsPreview);
		var flagMesh = Obj("FlagMesh", flag);
		Add<SkinnedMeshRenderer>(Obj("Cloth", flagMesh), r => r.sharedMaterials = new[] { Mat("Pole"), Mat("Cloth"), Mat("Flag") });
		flagMesh.SetActive(false);
		var postament = Obj("Postament", preview3d);
		Mesh(postament);
		Add<BuildingsRotation>(postament);

		// The interface.
		var uiRoot = Obj("UI Root", null, 0, 5000, 0);
		// One UI unit matches one screen pixel, with the screen's height spanning 2 world units.
		// At 768 pixels, a widget 384 units up sits 1 unit up.
		uiRoot.transform.localScale = new Vector3(2f / Screen.height, 2f / Screen.height, 2f / Screen.height);
		var uiCamera = Obj("UICamera", uiRoot);
		Add<Camera>(uiCamera, c => c.orthographic = true);
		var globeArea = Obj("GlobeArea", uiRoot);
		Add<GUI_Detected>(globeArea);
		Add<EarthDetail_ClickOnGlobe>(globeArea, c => c.camera = mainCamera);
		var background = Obj("Background", uiRoot);
		Sprite(background, "Background");
		Fade(background, 1, 0);
		var zoomElement = Obj("ZoomElement", uiRoot, 480, 0);
		var zoomScroll = Obj("ZoomScroll", zoomElement);
		Sprite(zoomScroll, "ZoomBar");
		Add<UIScrollBar>(zoomScroll, s => s.value = 0.5f);
		// The bar is made after the zoom controller, so its fields are filled here.
		zoom.cameraZoom = mainCamera;
		zoom.scrolBar = zoomScroll;
		Add<EarthDetail_ObjDetectController>(buildingsVolume, o => o.scroll = zoomScroll);
		Add<EarthDetail_LabelsVisibleControlller>(buildingsVolume);
		var fps = Obj("FPS", uiRoot, -480, 360);
		Label(fps, "FPS");
		Add<FPS>(fps);
		Add<Esc>(Obj("Esc", uiRoot));

		// Floating labels over the countries.
		var labels = Obj("Labels", uiRoot);
		var listCountriesLabels = Obj("ListCountriesLabels", labels);
		var listBuildingsLabels = Obj("ListBuildingsLabels", labels);
		var listCapitalsLabels = Obj("ListCapitalsLabels", labels);
		var prefabs = Obj("Prefabs");
		var labelPrefab = Obj("CountryLabel", prefabs);
		Label(labelPrefab, "", null).fontSize = 30;
		Fade(labelPrefab, 1, 0, 0.3f).tweenFactor = 1;
		// Fade has just set the alpha to 1, so it is reset to 0. The label starts unseen, as if
		// its fade had already ended.
		labelPrefab.GetComponent<UILabel>().alpha = 0;
		Add<FollowNameCountry>(labelPrefab, f => f.enabled = false);
		Add<EarthDetail_NameGenerations>(labels, n =>
		{
			// The same prefab serves as both label and label_icon.
			n.label = labelPrefab; n.label_icon = labelPrefab; n.UICamera = uiCamera; n.MainCamera = mainCamera;
			n.Buildings = buildings; n.ListBuildingsLabels = listBuildingsLabels; n.Capitals = capitals;
			n.ListCapitalsLabels = listCapitalsLabels; n.Countries = countries; n.ListCountriesLabels = listCountriesLabels;
		});
		Add<VisibleControllerNameCounties>(namesVolume, v => v.ListNameCountries = listCountriesLabels);
		// This component was added earlier, before the label lists existed, so it is fetched here
		// and given the same six lists.
		var labelsVisible = buildingsVolume.GetComponent<EarthDetail_LabelsVisibleControlller>();
		labelsVisible.Buildings = buildings; labelsVisible.ListBuildingsLabels = listBuildingsLabels;
		labelsVisible.Capitals = capitals; labelsVisible.ListCapitalsLabels = listCapitalsLabels;
		labelsVisible.Countries = countries; labelsVisible.ListCountriesLabels = listCountriesLabels;

		// The country list with its search.
		var countriesListPanel = Obj("CountriesListPanel", uiRoot, -400, 0);
		var scrollView = Obj("CountriesScrollView", countriesListPanel);
		Add<UIScrollView>(scrollView);
		var uiGrid = Obj("UIGrid", scrollView);
		Add<UIGrid>(uiGrid, g => g.enabled = false);
		// Rows and labels are built under Prefabs, which is switched off at the end so they never
		// show.
		var row = Obj("CountryRow", prefabs);
		Label(Obj("Label", row), "");
		Sprite(Obj("Icon", row), "flag");
		Sprite(Obj("Line", row), "Line@2x");
		Add<EarthDetail_SelectCountryInList>(row);
		Add<EarthDetail_GenerationsListCountries>(countriesListPanel, g => { g.item = row; g.scrollview = scrollView; g.Countries = countries; });
		var head = Obj("SearchHead", countriesListPanel, 0, 60);
		Label(head, "Search", "search");
		var searchInput = Obj("SearchInput", countriesListPanel, 0, 40);
		Label(searchInput, "");
		Add<UIInput>(searchInput);
		var notFound = Obj("LabelNotFound", countriesListPanel);
		Label(notFound, "Not found", "notFound");
		notFound.SetActive(false);
		Add<EarthDetail_SearchController>(countriesListPanel, s => { s.scrollView = scrollView; s.labelInput = searchInput; s.head = head; s.LabelNotFound = notFound; });
		Add<CountriesListStateController>(countriesListPanel, c => { c.listNameCountries_GUI = listCountriesLabels; c.listNameCountries_scroll = uiGrid; c.tap = tap; });
		var countriesListBut = Obj("CountriesListBut", uiRoot, -480, 300);
		Sprite(countriesListBut, "List");
		Add<CountriesListBut>(countriesListBut);

		// The buttons on the right: layers, sun, rotation mode, VR, "get pro".
		var rightButtons = Obj("RightButtons", uiRoot, 460, 200);
		Add<CountriesButtonController>(Toggle("CountriesToggle", rightButtons, 0), c => { c.target = listCountriesLabels; c.onClip = on; c.offClip = off; });
		Add<BuildingsButtonController>(Toggle("BuildingsToggle", rightButtons, -60), c => { c.target = buildings; c.onClip = on; c.offClip = off; });
		Add<GridButtonController>(Toggle("GridToggle", rightButtons, -120), c => { c.target = grid; c.onClip = on; c.offClip = off; });
		Add<OceansButtonController>(Toggle("OceansToggle", rightButtons, -180), c => { c.target = oceans; c.onClip = on; c.offClip = off; });
		Add<BuildibgsLightButtonController>(Toggle("LightsToggle", rightButtons, -240), c => { c.target = buildingLights; c.onClip = on; c.offClip = off; });
		var sunButton = Obj("SunButton", rightButtons, 0, -300);
		Sprite(sunButton, "Earth_SunLight");
		Add<SunButton>(sunButton);
		Add<SunController>(sunButton, s => { s.SunStatic = sunStatic; s.SunDynamic = sunDynamic; s.button = sunButton; s.onClip = on; s.offClip = off; });
		Add<SunPlayAndStop>(Obj("SunPlayAndStop", rightButtons, 0, -360));
		var rotationButton = Obj("EarthRotationButton", rightButtons, 0, -420);
		Sprite(rotationButton, "Earth_Camera_Rot");
		Add<EarthRotationButton>(rotationButton);
		Add<SelectModeVR>(Obj("VRButton", rightButtons, 0, -480));
		Add<GetProButton>(Obj("GetProButton", rightButtons, 0, -540));
		var settingButton = Obj("SettingButton", uiRoot, -70, 350);
		Add<SettingsBut>(settingButton);

		// Settings: four sliders with their fill lines, sun brightness, restore purchases.
		var settings = Obj("Settings", uiRoot, 0, 200);
		string[] barNames = { "MusicBar", "SoundBar", "SensitivityBar", "RotationBar", "SunBrightBar" };
		// These keys are both the caption text and the keys of the LabelWordSelector. The sun
		// brightness row uses "settings".
		string[] keys = { "music", "sound", "sensitivity", "rotation", "settings" };
		var bars = new GameObject[5];
		var lines = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			bars[i] = Obj(barNames[i], settings, 0, -50 * i);
			Sprite(bars[i], "Bar", 300);
			Add<UIScrollBar>(bars[i], s => s.value = 1);
			// "MusicBar" gives "MusicLine" and "MusicCaption". Each row is 50 units below the
			// last, from 0 down to -200.
			lines[i] = Obj(barNames[i].Replace("Bar", "Line"), settings, 0, -50 * i);
			Sprite(lines[i], "Line");
			Label(Obj(barNames[i].Replace("Bar", "Caption"), settings, -200, -50 * i), keys[i], keys[i]);
		}
		Add<MusicPress>(bars[0]);
		Add<MusicValueController>(bars[0]);
		Add<SoundPress>(bars[1]);
		Add<SensitivityPress>(bars[2]);
		Add<RotationPress>(bars[3]);
		// Its y of -150 puts it on the rotation row, where i is 3.
		var speedLabel = Obj("SpeedLabel", settings, 200, -150);
		Label(speedLabel, "x1");
		Add<MusicController>(settings, c => { c.musicBar = bars[0]; c.musicLine = lines[0]; c.tap = tap; });
		Add<SoundController>(settings, c => { c.soundBar = bars[1]; c.soundLine = lines[1]; c.tap = tap; });
		// A higher sensitivity takes less off a drag made far from the globe.
		Add<SensitivityController>(settings, c => { c.min = 0.05f; c.max = 0; c.sensitivityBar = bars[2]; c.sensitivityLine = lines[2]; c.tap = tap; });
		// The rotation speed spans a tenfold range.
		Add<RotationController>(settings, c => { c.min = 0.0001f; c.max = 0.001f; c.rotationBar = bars[3]; c.rotationLine = lines[3]; c.thisSpeedLabel = speedLabel; c.tap = tap; });
		Add<SettingsScrollBarController>(settings, c =>
		{
			c.musicBar = bars[0]; c.musicLine = lines[0]; c.sensitivityBar = bars[2]; c.sensitivityLine = lines[2];
			c.rotationBar = bars[3]; c.rotationLine = lines[3];
		});
		Add<SunBrightController>(settings, c => { c.sunStatic = sunStatic; c.sunDynamic = sunDynamic; c.scrollBar = bars[4]; });
		Add<SoundPlayer>(Obj("SoundPlayer", settings));
		Add<SoundValueEdit>(soundObjects, s => { s.audioSource = shipSound.GetComponent<AudioSource>(); s.soundBar = bars[1]; });
		Add<RestoreTransactionsBut>(Obj("RestoreTransactionsBut", settings, 0, -260));

		// The time of day: bar, fill line, time label, sun and moon icons, play/pause and run.
		var timeElements = Obj("TimeElements", uiRoot, 0, -330);
		var timeBar = Obj("TimeBar", timeElements);
		// The time bar starts at the middle, 0.5.
		Sprite(timeBar, "TimeBar", 600);
		Add<UIScrollBar>(timeBar, s => s.value = 0.5f);
		Add<EarthRotationPress>(timeBar);
		var timeLine = Obj("TimeLine", timeElements);
		Sprite(timeLine, "Line");
		var timeLabel = Label(Obj("TimeLabel", timeElements, 0, 30), "");
		var iconSun = Obj("IconSun", timeElements, 320, 0);
		Sprite(iconSun, "Sun");
		var iconMoon = Obj("IconMoon", timeElements, -320, 0);
		Sprite(iconMoon, "Moon");
		var playButton = Obj("PlayButton", timeElements, -380, 0);
		Sprite(Obj("Icon", playButton), "Pause_icon");
		Add<EarthPlayAndStop>(playButton);
		Add<EarthRotationRun>(Obj("RunButton", timeElements, 380, 0));
		Add<EarthRotationController>(timeElements, c =>
		{
			c.iconSun = iconSun; c.iconMoon = iconMoon; c.button = rotationButton; c.onClip = on; c.offClip = off;
			c.cameraTraveling = traveling; c.earth = earth; c.scrollBar = timeBar; c.playButton = playButton; c.timeLabel = timeLabel;
		});
		Add<EarthRotationBarController>(timeElements, c => { c.rotationBar = timeBar; c.rotationLine = timeLine; c.tap = tap; });

		// The preview panel, below the screen until an object or a country is picked.
		var previewPanel = Obj("PreviewPanel", uiRoot, 0, -2200);
		Label(Obj("HeadLabel", previewPanel), "");
		var clickPreview = Obj("ClickPreview", previewPanel);
		Add<ObjectsPreviewRotationController>(clickPreview, o => o.target = objectsPreview);
		var previewScroll = Obj("PreviewScrollView", previewPanel);
		Add<UIScrollView>(previewScroll);
		var content = Obj("Content", previewScroll);
		Label(Obj("Text", content), "");
		var previewArea = Obj("PreviewArea", previewPanel);
		Add<PreviewOnHoverArea>(previewArea);
		Add<PreviewZoomController>(previewArea, z => z.zoomObject = objectsPreview);
		var zoomUp = Obj("ZoomUp", previewPanel);
		Sprite(zoomUp, "Plus");
		// The zoom buttons start at half alpha and fade to full in 0.2 seconds.
		Fade(zoomUp, 0.5f, 1, 0.2f);
		Add<PreviewZoomUp>(zoomUp);
		var zoomDown = Obj("ZoomDown", previewPanel);
		Sprite(zoomDown, "Minus");
		Fade(zoomDown, 0.5f, 1, 0.2f);
		Add<PreviewZoomDown>(zoomDown);
		Add<PreviewLeftRotationBut>(Obj("LeftBut", previewPanel));
		Add<PreviewRightRotationBut>(Obj("RightBut", previewPanel));
		Add<ClosePreviewPanelButtton>(Obj("CloseBut", previewPanel));
		Add<PreviewPanelReset>(previewPanel, p => p.target = content);
		Add<PreviewController>(previewPanel, p =>
		{
			p.timeElementsPanel = timeElements; p.rightButtonsPanel = rightButtons; p.settingButton = settingButton;
			p.countriesListPanel = countriesListPanel; p.countriesListBut = countriesListBut; p.listCountries = countries;
			p.click = tap; p.postament = postament; p.previewPanelScrollView = previewScroll; p.previewPanel = previewPanel;
			p.LightObjects = lightObjects; p.objectsPreview = objectsPreview;
		});

		// The aim over a picked object and the cursor pulse on empty space.
		var aim = Obj("Aim", uiRoot);
		Sprite(aim, "Aim");
		Fade(aim, 1, 0, 0.2f).tweenFactor = 1;
		// This is the same pattern as the label prefab: the alpha is reset to 0 so the aim starts
		// unseen.
		aim.GetComponent<UISprite>().alpha = 0;
		Add<FollowTarget>(aim, f => { f.uiCamera = uiCamera.GetComponent<Camera>(); f.gameCamera = mainCamera.GetComponent<Camera>(); f.enabled = false; });
		for (int i = 1; i <= 3; i++) Sprite(Obj("Ring" + i, aim), "Ring" + i);
		Add<AimController>(Obj("AimController", uiRoot), a => { a.camera = mainCamera; a.Aim = aim; a.speed1 = 30; a.speed2 = 60; a.speed3 = 90; });
		var cursor = Obj("Cursor", uiRoot);
		Sprite(cursor, "Cursor");
		Fade(cursor, 0, 1, 0.2f);
		// The cursor grows from 1 to 1.5 times its size in 0.2 seconds, once a script enables the
		// tween.
		Add<TweenScale>(cursor, t => { t.from = Vector3.one; t.to = new Vector3(1.5f, 1.5f, 1.5f); t.duration = 0.2f; t.enabled = false; });
		Add<CursorController>(cursor, c => { c.cursor = cursor; c.camera = uiCamera; });

		Add<RunLevel>(Obj("RunLevel"), r => { r.level = levels; r.zoomController = zoom; r.camera = mainCamera; r.background = background; });
		// This runs last, after every prefab has been wired, so that CountryLabel and CountryRow
		// are hidden under an inactive parent.
		prefabs.SetActive(false);
	}

	static void Tutorial()
	{
		var uiRoot = Obj("UI Root");
		var loadIcon = Obj("LoadIcon", uiRoot);
		Sprite(loadIcon, "Load");
		Fade(loadIcon, 0, 1);
		var label = Obj("Label", uiRoot);
		Label(label, "", "tutorial");
		var phone = Obj("Phone");
		Add<SkinnedMeshRenderer>(phone, r => r.sharedMaterials = new[] { Mat("Body"), Mat("Screen") });
		// The phone is both the shown object and the one that turns.
		Add<TutorialManager>(Obj("TutorialManager"), t => { t.loadIcon = loadIcon; t.obj = phone; t.label = label; t.rotationObj = phone; });
		Add<SelectModeVR>(Obj("VRButton", uiRoot));
	}

	static void EarthDetailVr()
	{
		// The globe is 3 units in front of the origin. Its Armature child carries a disabled
		// Animator.
		var earth = Obj("Earth", null, 0, 0, 3);
		Mesh(earth);
		var rotationObj = Obj("Armature", earth);
		Add<Animator>(rotationObj, a => a.enabled = false);
		var sunStatic = Obj("SunStatic");
		Add<Light>(sunStatic);
		var sunDynamic = Obj("SunDynamic");
		Add<Light>(sunDynamic);
		var head = Obj("Head");
		// Four camera objects are built: this one under Head, plus GyroCamera, Gyro2Camera and
		// CameraRig/Camera. Two of the others look at the globe through targerLookAt.
		var mainCamera = Camera3D("Main Camera", head, 60);
		Add<CameraControll>(head);
		Add<GyroController>(Camera3D("GyroCamera", null, 60));
		Add<Gyro2>(Camera3D("Gyro2Camera", null, 60), g => g.targerLookAt = earth);
		Add<GyroManager>(Camera3D("Camera", Obj("CameraRig"), 60), g => g.targerLookAt = earth);
		Add<VR_AnimationManager>(Obj("VR_AnimationManager"), v => { v.mainCamera = mainCamera; v.sunStatic = sunStatic; v.sunDynamic = sunDynamic; v.rotationObj = rotationObj; });
		Add<SelectModeVR>(Obj("VRButton", Obj("UI Root")));
	}

	/// <summary>The editor tools: 3D text, tile-naming scanners over grids of tiles, a words dump, small helpers.</summary>
	static void Tools()
	{
		var prefabs = Obj("Prefabs");
		var letter = Obj("Letter", prefabs);
		Add<TextMesh>(letter);
		prefabs.SetActive(false);
		var center = Obj("Center");
		var text = Obj("Text3D", null, 0, 0, -5);
		Add<TextController_>(text, t => { t.letterPrefab = letter; t.centerSphere = center; t.text = "GLOBE"; t.widthText = 90; t.sizeText = 0.5f; });
		// scanners and deltas pair by index. The delta halves from one level to the next, 0.03,
		// 0.015 and 0.0075, while Rename_ gets 0.06.
		Type[] scanners = { typeof(RenameLevel3), typeof(RenameLevel4), typeof(RenameLevel5), typeof(Rename_) };
		float[] deltas = { 0.03f, 0.015f, 0.0075f, 0.06f };
		for (int s = 0; s < scanners.Length; s++)
		{
			// The groups sit at y 10, 20, 30 and 40, so their colliders stay apart.
			var tiles = Obj("Tiles" + s, null, 0, 10 * (s + 1), 0);
			for (int col = 0; col < 2; col++)
				for (int row = 0; row < 3; row++)
				{
					// Each group has a grid of two columns and three rows: x is 0 or -delta, and z
					// is 0.4, 0 or -0.4. Each tile has a cube of edge delta/4.
					var tile = Obj("tile", tiles, -deltas[s] * col, 0, 0.4f - 0.4f * row);
					Mesh(tile);
					Box(tile, deltas[s] / 4);
				}
			var scanner = Obj(scanners[s].Name, tiles, 0, 0, 0.6f);
			// The size-0 box is replaced by a thin trigger, delta/4 wide, placed at z 0.6 just
			// past the first row.
			Box(scanner, 0, true).size = new Vector3(deltas[s] / 4, 0.1f, 0.1f);
			// The type comes from the array, so the Type overload of AddComponent is used.
			scanner.AddComponent(scanners[s]);
		}
		Add<RenameLevel1>(Obj("RenameLevel1"));
		Add<RenameLevel2>(Obj("RenameLevel2"));
		var words = Obj("Words");
		foreach (var name in new[] { "Eiffel_Tower", "Kremlin", "Moon" }) Obj(name, words);
		Add<Test__>(words);
		Add<StateVisible>(Obj("StateVisible"));
		Add<rott>(Obj("Rott"));
		// Placed 5 units from the origin, at (3, 4, 0).
		Add<toCenter>(Obj("ToCenter", null, 3, 4, 0));
		Add<ColTest>(Obj("ColTest"));
		var path = Obj("Path");
		Add<MeshFilter>(path);
		// The Walker object is created at the root and passed in as parent.
		Add<NewBehaviourScript>(path, n => n.parent = Obj("Walker"));
	}
}
