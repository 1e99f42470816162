/*
 * Drives the raycast interaction and rotation scripts the way a player would. Viewer builds a
 * session, the hint canvas and a local player whose camera sits 1.5 units up. InView places a
 * collider object at that height ahead along +z, Look yaws only the camera, and Press sets a key
 * and a Mouse X value, then runs one frame. Hints are read from the text manager's shownTexts and
 * network traffic through SteamNetworking.sent and Deliver. The ids passed to Viewer decide
 * whether a test plays host or client.
 */
using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;

public class InteractionTests : EngineTest
{
	/// <summary>
	/// Set by Viewer; Look and the player position checks need Viewer to have run first.
	/// </summary>
	Network_Player player;

	/// <summary>
	/// Read on every access rather than kept in a field.
	/// </summary>
	DisplayTextManager Texts => ComponentManager<DisplayTextManager>.Value;

	// A session with the local player looking along +z from eye height, and the hint canvas.
	void Viewer(ulong local = 1, ulong host = 1)
	{
		Network(local, host);
		Make<CanvasHelper>("canvas", c => new GameObject("texts", typeof(DisplayTextManager)).transform.SetParent(c.transform));
		player = Make<Network_Player>("player", p =>
		{
			// This is the same id as the network's LocalSteamID, so this player is the local one.
			p.steamID = new CSteamID(local);
			p.gameObject.AddComponent<PlayerInventory>();
			p.gameObject.AddComponent<Player>();
			p.gameObject.AddComponent<PersonController>();
			Transform camera = new GameObject("camera", typeof(MouseLook)).transform;
			camera.SetParent(p.transform);
			// Eye height 1.5 matches the height InView uses, so a look along +z meets the collider
			// head-on.
			camera.localPosition = new Vector3(0f, 1.5f, 0f);
			p.cameraTransform = camera;
		});
	}

	// An object with a box collider in front of the player.
	static T InView<T>(System.Action<T> setup = null, float z = 2f) where T : Component
	{
		return Make<T>(typeof(T).Name, t =>
		{
			t.transform.position = new Vector3(0f, 1.5f, z);
			t.gameObject.AddComponent<Collider>();
			setup?.Invoke(t);
		});
	}

	/// <summary>
	/// Only the camera turns: 180 faces away from InView objects, and 90 looks to the side.
	/// </summary>
	void Look(float yaw) => player.CameraTransform.localEulerAngles = new Vector3(0f, yaw, 0f);

	static void Press(KeyCode key, bool pressed, float mouseX = 0f)
	{
		Input.SetKey(key, pressed);
		Input.SetAxis("Mouse X", mouseX);
		Frames(1);
	}

	[Fact]
	public void DisplayTextShowsWhileRayedAndHidesWhenLeft()
	{
		Viewer();
		InView<RaycastInteractable_DisplayText>(s => s.localizationTerm = "Game/RotateSmooth2");
		// The term is shown through its localized text.
		Frames(1);
		Assert.Equal("Hold to rotate", Texts.shownTexts[0]);
		Look(180f);
		Frames(1);
		Assert.Empty(Texts.shownTexts);
	}

	[Fact]
	public void DisplayTextVariantsShowOnlyWhenTheirConditionHolds()
	{
		Viewer();
		Transform parent = new GameObject("parent").transform;
		RaycastInteractable_DisplayText_ChildCount count = InView<RaycastInteractable_DisplayText_ChildCount>(c =>
		{
			c.localizationTerm = "Game/RotateSmooth2";
			Set(c, "parent", parent);
			// The hint is wanted only while parent has exactly one child; zero, one and two
			// children are tried in turn.
			Set(c, "childCount", 1);
		});
		Frames(1);
		Assert.Empty(Texts.shownTexts);
		new GameObject("child").transform.SetParent(parent);
		Frames(1);
		Assert.Single(Texts.shownTexts);
		new GameObject("child").transform.SetParent(parent);
		Frames(1);
		Assert.Empty(Texts.shownTexts);

		Object.Destroy(count.gameObject);
		QuestInteractable quest = Make<QuestInteractable>("quest");
		InView<RaycastInteractable_DisplayText_QuestInteractable>(q =>
		{
			q.localizationTerm = "Game/RotateSmooth2";
			Set(q, "questEventBase", quest);
			// Only quest state 1 is listed, so the hint appears at state 1 and disappears again at
			// state 0.
			Get<System.Collections.Generic.List<int>>(q, "displayQuestIndexes").Add(1);
		});
		Frames(1);
		Assert.Empty(Texts.shownTexts);
		quest.CurrentObjectStateIndex = 1;
		Frames(1);
		Assert.Single(Texts.shownTexts);
		quest.CurrentObjectStateIndex = 0;
		Frames(1);
		Assert.Empty(Texts.shownTexts);
	}

	[Fact]
	public void RedirectSendsHitsToItsTarget()
	{
		Viewer();
		// The two targets have no colliders, so the ray can only hit the redirect, which shows its
		// current target's hint. A null target shows nothing.
		RaycastInteractable_DisplayText first = Make<RaycastInteractable_DisplayText>("first", t => t.localizationTerm = "Game/RotateSmooth2");
		RaycastInteractable_DisplayText second = Make<RaycastInteractable_DisplayText>("second", t => t.localizationTerm = "CraftingSub/Tools");
		RaycastInteractable_Redirect redirect = InView<RaycastInteractable_Redirect>(r => r.SetRaycastInteractableTarget(first));
		Frames(1);
		Assert.Equal("Hold to rotate", Texts.shownTexts[0]);
		redirect.SetRaycastInteractableTarget(second);
		Frames(1);
		Assert.Equal("Tools", Texts.shownTexts[0]);
		redirect.SetRaycastInteractableTarget(null);
		Frames(1);
		Assert.Empty(Texts.shownTexts);
	}

	[Fact]
	public void JusticeScaleContainerOffersOnlyAGroundedPlayerNearItsHeight()
	{
		Viewer();
		RaycastInteractable target = Make<RaycastInteractable>("target");
		JusticeScale scale = Make<JusticeScale>("scale");
		RaycastInteractable_Redirect_JusticeScaleContainer container = Make<RaycastInteractable_Redirect_JusticeScaleContainer>("container", c =>
		{
			c.SetRaycastInteractableTarget(target);
			Set(c, "scale", scale);
			c.transform.position = new Vector3(0f, 0.2f, 2f);
		});
		// The property is read directly with no frame run. It stays null until a ground collider
		// exists below, then returns the target.
		Assert.Null(container.RaycastInteractable);
		Make<Collider>("ground", g => g.transform.position = new Vector3(0f, -0.5f, 0f));
		Assert.Same(target, container.RaycastInteractable);
		// Blocking weight, or raising the container from 0.2 to 0.3, hides the target again.
		scale.CanAddWeight = false;
		Assert.Null(container.RaycastInteractable);
		scale.CanAddWeight = true;
		container.transform.position = new Vector3(0f, 0.3f, 2f);
		Assert.Null(container.RaycastInteractable);
	}

	[Fact]
	public void ExtensionRegistersItsRaycastablesWithTheTarget()
	{
		Viewer();
		RaycastInteractable target = InView<RaycastInteractable>();
		QuestInteractable quest = Make<QuestInteractable>("quest", q =>
		{
			q.gameObject.AddComponent<RaycastInteractable_Extension>();
			// The extension on the quest object points at the target, so pressing interact while
			// looking at the target advances the quest.
			Set(q.GetComponent<RaycastInteractable_Extension>(), "raycastInteractable", target);
		});
		Frames(1);
		Press(KeyCode.E, true);
		Assert.Equal(1, quest.CurrentObjectStateIndex);
	}

	[Fact]
	public void QuestObjectIsInteractedWithByLookingAndPressingInteract()
	{
		Viewer();
		QuestInteractable quest = InView<QuestInteractable>(q => q.gameObject.AddComponent<RaycastInteractable>());
		Frames(1);
		Press(KeyCode.E, true);
		// Holding the key for a second frame does not advance the quest again. After release,
		// pressing while looking 90 degrees away leaves the quest at state 1.
		Press(KeyCode.E, true);
		Assert.Equal(1, quest.CurrentObjectStateIndex);
		Press(KeyCode.E, false);
		Look(90f);
		Press(KeyCode.E, true);
		Assert.Equal(1, quest.CurrentObjectStateIndex);
	}

	RotationComponent Wheel(System.Action<RotationComponent> setup = null)
	{
		// The plain wheel also gets a RaycastInteractable; the generic overload adds none.
		return Wheel<RotationComponent>(r =>
		{
			r.gameObject.AddComponent<RaycastInteractable>();
			setup?.Invoke(r);
		});
	}

	// A rotation component turning its own transform about y, tracking a network behaviour of its own.
	T Wheel<T>(System.Action<T> setup) where T : RotationComponent
	{
		// Its ObjectIndex is what the rotation messages carry to address this wheel.
		MonoBehaviour_ID_Network tracked = Make<MonoBehaviour_ID_Network>("tracked");
		return InView<T>(r =>
		{
			r.rotationTransform = r.transform;
			r.rotationAxis = Axis.Y;
			r.targetTrackedNetworkID = tracked;
			setup(r);
		});
	}

	[Fact]
	public void HostRotatesWithTheMouseWhileRotateIsHeld()
	{
		Viewer();
		RotationComponent wheel = Wheel(r =>
		{
			r.clampRotation = true;
			r.maxRotation = 5f;
		});
		// A second player joins so the host's rotation messages have a peer to go to.
		SteamNetworking.Join(new CSteamID(2));
		Frames(1);
		Assert.Equal("[R] Hold to rotate", Texts.shownTexts[0]);
		MouseLook mouseLook = player.GetComponentInChildren<MouseLook>();
		// Mouse X of 2 turns the wheel 2 degrees and pauses mouse look while R is held. The
		// wheel's position stays at (0, 1.5, 2).
		Press(KeyCode.R, true, 2f);
		Assert.False(mouseLook.enabled);
		Assert.Equal(2f, wheel.transform.localEulerAngles.y, 3);
		Assert.Equal(new Vector3(0f, 1.5f, 2f), wheel.transform.position);
		Press(KeyCode.R, true, 2f);
		// Clamped at 5, the third turn stops at 5 rather than 6, and the last SetRotation sent
		// reports y 5.
		Press(KeyCode.R, true, 2f);
		Assert.Equal(5f, wheel.CurrentRotation);
		Message_RotationComponentSetRotation sent = SteamNetworking.sent.Select(s => s.message).OfType<Message_RotationComponentSetRotation>().Last();
		Assert.Equal(5f, sent.Euler.y, 1);
		Press(KeyCode.R, false, 2f);
		Assert.True(mouseLook.enabled);
		Assert.Equal(5f, wheel.CurrentRotation);
		wheel.invertRotation = true;
		// Inverted, the same input subtracts: 5 − 2 = 3.
		Press(KeyCode.R, true, 2f);
		Assert.Equal(3f, wheel.CurrentRotation);
		// Looking away restores mouse look and clears the hint.
		Look(180f);
		Frames(1);
		Assert.True(mouseLook.enabled);
		Assert.Empty(Texts.shownTexts);

		Engine.Reset();
		Viewer();
		wheel = Wheel(r =>
		{
			r.rotationAxis = Axis.NY;
			// On the NY axis, a start of 20 degrees plus a 2 degree turn reads 22, both as
			// CurrentRotation and as local y.
			r.transform.localEulerAngles = new Vector3(0f, 20f, 0f);
		});
		Frames(1);
		Press(KeyCode.R, true, 2f);
		Assert.Equal(22f, wheel.CurrentRotation, 3);
		Assert.Equal(22f, wheel.transform.localEulerAngles.y, 3);
	}

	[Fact]
	public void ClientSendsItsTurnToTheHostWhichAppliesAndAnswers()
	{
		Viewer(2, 1);
		RotationComponent wheel = Wheel(r =>
		{
			r.rotationAxis = Axis.X;
			r.invertRotationBasedOnCamera = true;
		});
		Frames(1);
		// As a client (local 2, host 1), the turn is not applied locally; only a Rotate request
		// with the raw 1.5 goes out.
		Press(KeyCode.R, true, 1.5f);
		Assert.Equal(0f, wheel.CurrentRotation);
		Message_RotationComponentRotate request = Assert.IsType<Message_RotationComponentRotate>(Assert.Single(SteamNetworking.sent).message);
		Assert.Equal(1.5f, request.Rotation);
		// With the wheel moved 0.4 to the right of the view line, the same input is sent as -1.5,
		// since the inversion depends on the camera.
		wheel.transform.position = new Vector3(0.4f, 1.5f, 2f);
		Press(KeyCode.R, true, 1.5f);
		Assert.Equal(-1.5f, ((Message_RotationComponentRotate)SteamNetworking.sent.Last().message).Rotation);
		// The host's answer sets the X rotation to 30, which the client applies on the next frame.
		SteamNetworking.Deliver(new CSteamID(1), new Message_RotationComponentSetRotation(Messages.RotationComponentSetRotation, null, request.ObjectIndex, new Vector3(30f, 0f, 0f)));
		Frames(1);
		Assert.Equal(30f, wheel.CurrentRotation, 3);

		Engine.Reset();
		Viewer(1, 1);
		wheel = Wheel();
		SteamNetworking.Join(new CSteamID(2));
		Frames(1);
		// As host, a Rotate of 10 from the joined peer is applied and answered with a SetRotation
		// carrying y 10.
		SteamNetworking.Deliver(new CSteamID(2), new Message_RotationComponentRotate(Messages.RotationComponentRotate, null, wheel.targetTrackedNetworkID.ObjectIndex, 10f));
		Frames(1);
		Assert.Equal(10f, wheel.CurrentRotation);
		Assert.Equal(10f, Assert.IsType<Message_RotationComponentSetRotation>(SteamNetworking.sent.Last().message).Euler.y, 1);
	}

	[Fact]
	public void RotationSettersAnglesAndSaveData()
	{
		Viewer();
		RotationComponent wheel = Wheel();
		wheel.transform.localPosition = new Vector3(5f, 0f, 0f);
		// The wheel was moved to (5, 0, 0) first, but after SetRotation its local position reads
		// (0, 1.5, 2) again.
		wheel.SetRotation(30f);
		Assert.Equal(30f, wheel.CurrentRotation);
		Assert.Equal(30f, wheel.GetRotationFromAxis(Axis.NY), 3);
		Assert.Equal(new Vector3(0f, 1.5f, 2f), wheel.transform.localPosition);
		wheel.SetRotation(new Vector3(0f, 45f, 0f));
		Assert.Equal(45f, wheel.CurrentRotation, 3);
		Assert.Equal(45f, wheel.GetSaveData().rotation, 3);
		// Angles wrap into 0 to 360: 370 becomes 10, and −30 becomes 330.
		Assert.Equal(10f, RotationComponent.Clamp0360(370f), 3);
		Assert.Equal(330f, RotationComponent.Clamp0360(-30f), 3);
	}

	[Fact]
	public void AutoRotationSendsTurnsOrAnglesByMode()
	{
		Viewer();
		RotationComponent_Auto auto = Wheel<RotationComponent_Auto>(a => a.automaticRotationSpeed = 10f);
		SteamNetworking.Join(new CSteamID(2));
		// At 10 degrees per second, three 0.1 s frames give 3 degrees, with one SetRotation sent
		// per frame.
		Frames(3);
		Assert.Equal(3f, auto.CurrentRotation, 2);
		Assert.Equal(3, SteamNetworking.sent.Count(s => ((Message_NetworkBehaviour)s.message).Type == Messages.RotationComponentSetRotation));

		Engine.Reset();
		Viewer();
		auto = Wheel<RotationComponent_Auto>(a => Set(a, "networkUpdateMode", 1));
		SteamNetworking.Join(new CSteamID(2));
		// In mode 1 the host sends RequestRotation messages, and 2.5 s of frames produce two of
		// them.
		Frames(25);
		Assert.Equal(2, SteamNetworking.sent.Count(s => ((Message_NetworkBehaviour)s.message).Type == Messages.RotationComponentRequestRotation));

		Engine.Reset();
		Viewer(2, 1);
		auto = Wheel<RotationComponent_Auto>(a =>
		{
			Set(a, "networkUpdateMode", 1);
			Set(a, "clientSideMinimumPlayerDistanceToSnapToHostRotation", 5f);
		});
		// The client player at the origin is within 5 units of the wheel at z 2. So the host's 90
		// degrees is not taken, and the client sends nothing.
		Frames(1);
		SteamNetworking.Deliver(new CSteamID(1), new Message_RotationComponentSetRotation(Messages.RotationComponentRequestRotation, null, auto.targetTrackedNetworkID.ObjectIndex, new Vector3(0f, 90f, 0f)));
		Frames(1);
		Assert.InRange(auto.CurrentRotation, 0f, 1f);
		Assert.Empty(SteamNetworking.sent);
		// Moved to z −10, the player is 12 units away, past the 5 unit limit, so the same message
		// snaps the wheel to about 90.
		player.transform.position = new Vector3(0f, 0f, -10f);
		SteamNetworking.Deliver(new CSteamID(1), new Message_RotationComponentSetRotation(Messages.RotationComponentRequestRotation, null, auto.targetTrackedNetworkID.ObjectIndex, new Vector3(0f, 90f, 0f)));
		Frames(1);
		Assert.InRange(auto.CurrentRotation, 90f, 91f);
	}

	[Fact]
	public void RotationMessagesCarryFixedPointAngles()
	{
		// Rotate messages keep four decimals: 1.23456 is stored as 12345, and −1.23456 comes back
		// as −1.2345, cut toward zero.
		Assert.Equal(12345, new Message_RotationComponentRotate(Messages.RotationComponentRotate, null, 1, 1.23456f).r);
		Assert.Equal(-1.2345f, new Message_RotationComponentRotate(Messages.RotationComponentRotate, null, 1, -1.23456f).Rotation);
		// SetRotation keeps two decimals per axis: 123.456 becomes 12345, −0.019 becomes −1 and 5
		// becomes 500. These read back as 123.45, −0.01 and 5.
		Message_RotationComponentSetRotation set = new Message_RotationComponentSetRotation(Messages.RotationComponentSetRotation, null, 1, new Vector3(123.456f, -0.019f, 5f));
		Assert.Equal((12345, -1, 500), (set.q, set.w, set.v));
		Assert.Equal(new Vector3(123.45f, -0.01f, 5f), set.Euler);
	}
}
