/*
 * Checks small per-frame effect and sound scripts. Each script is built with Make: setup writes
 * its private fields through Set before activation. Frames then steps the engine at 0.1 s a frame
 * by default, so ten frames equal one second. Positions and directions are compared with Near's
 * 0.01 tolerance. Sounds are checked through RuntimeManager.played, a list of event and position
 * pairs that the tests count or clear.
 */
using FMODUnity;
using UnityEngine;
using Xunit;

public class EffectScriptTests : EngineTest
{
	[Fact]
	public void RotatorTurnsAboutItsLocalAxis()
	{
		// At 90 degrees per second, ten 0.1 s frames add up to one second, so the expected turn is
		// exactly a quarter.
		Rotator rotator = Make<Rotator>("rotator", r => Set(r, "speed", 90f));
		rotator.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
		Frames(10);
		// Local up points along world z here, so a quarter turn about it brings forward onto x.
		Near(Vector3.right, rotator.transform.forward);
	}

	[Fact]
	public void PromoRunnerMovesForward()
	{
		PromoRunner runner = Make<PromoRunner>("runner", r => r.movementSpeed = 2f);
		// Yaw 90 points forward along +x, and 2 units per second over ten 0.1 s frames is one
		// second of travel, so the runner should end at (2, 0, 0).
		runner.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		Frames(10);
		Near(new Vector3(2f, 0f, 0f), runner.transform.position);
	}

	[Fact]
	public void ObjectEnablerSwitchesItsObjects()
	{
		GameObject[] objects = { new GameObject("a"), new GameObject("b"), new GameObject("c") };
		ObjectEnabler enabler = Make<ObjectEnabler>("enabler", e => e.objectsToToggle = objects);
		// With true the other objects are switched off; a later call with false leaves b on beside
		// c.
		enabler.ActivateIndex(1, true);
		Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(objects, o => o.activeSelf));
		Assert.Equal(1, enabler.currentActiveIndex);
		enabler.ActivateIndex(2, false);
		Assert.True(objects[1].activeSelf && objects[2].activeSelf);
		// An index past the end of the three-element array switches every object off and resets
		// the index to -1.
		enabler.ActivateIndex(7, true);
		Assert.All(objects, o => Assert.False(o.activeSelf));
		Assert.Equal(-1, enabler.currentActiveIndex);
		// DeactivateAllObject turns off what ActivateIndex(0, false) switched on, and the index
		// stays at -1.
		enabler.ActivateIndex(0, false);
		enabler.DeactivateAllObject();
		Assert.False(objects[0].activeSelf);
		Assert.Equal(-1, enabler.currentActiveIndex);
	}

	[Fact]
	public void ObjectOffsetterPutsTheTargetUnderTheNamedConnection()
	{
		Transform seat = new GameObject("seat").transform;
		seat.position = new Vector3(10f, 0f, 0f);
		Transform target = new GameObject("target").transform;
		ObjectOffsetConnection connection = new ObjectOffsetConnection { connectionName = "seat" };
		Set(connection, "parent", seat);
		Set(connection, "localPosition", new Vector3(0f, 1f, 0f));
		Set(connection, "localEuler", new Vector3(0f, 90f, 0f));
		ObjectOffsetter offsetter = Make<ObjectOffsetter>("offsetter", o => Set(o, "offsetConnections", new[] { connection }));
		// No target is assigned yet, so the call changes nothing.
		offsetter.SetOffset("seat");
		Assert.Null(target.parent);
		Set(offsetter, "target", target);
		// A name that matches no connection leaves the target unparented.
		offsetter.SetOffset("unknown");
		Assert.Null(target.parent);
		offsetter.SetOffset("seat");
		Assert.Equal(seat, target.parent);
		// The seat at (10, 0, 0) plus the local offset (0, 1, 0) gives (10, 1, 0), and the 90
		// degree local yaw is applied as well.
		Near(new Vector3(10f, 1f, 0f), target.position);
		Assert.Equal(90f, target.localEulerAngles.y, 2);
	}

	[Fact]
	public void ObjectScalerSetsTheAxisAtOnceOrEased()
	{
		Transform fill = new GameObject("fill").transform;
		ObjectScaler scaler = Make<ObjectScaler>("scaler", s =>
		{
			Set(s, "transformToScale", fill);
			Set(s, "localAxisValueInterval", new Interval_Float { minValue = 0f, maxValue = 2f });
		});
		// Immediate mode maps 0.5 into the 0 to 2 interval: 0 + 0.5 × 2 = 1.
		scaler.SetNormalizedValue(0.5f, true);
		Assert.Equal(1f, fill.localScale.y);
		scaler.SetNormalizedValue(0f, false);
		// The eased move is only part way after one frame. Twenty more frames (2 s) finish it at
		// 0, and a scale of zero also deactivates the fill object.
		Frames(1);
		Assert.InRange(fill.localScale.y, 0.01f, 0.99f);
		Frames(20);
		Assert.Equal(0f, fill.localScale.y);
		Assert.False(fill.gameObject.activeSelf);
		scaler.gameObject.SetActive(false);
		// While the scaler is inactive, an eased request applies at once: 0.25 × 2 = 0.5. The fill
		// object is switched back on.
		scaler.SetNormalizedValue(0.25f, false);
		Assert.Equal(0.5f, fill.localScale.y);
		Assert.True(fill.gameObject.activeSelf);
		fill.localScale = Vector3.one;
		// Re-enabling the scaler puts back the last value, 0.5, over the manual reset to one.
		scaler.gameObject.SetActive(true);
		Assert.Equal(0.5f, fill.localScale.y);
	}

	[Fact]
	public void RopeFollowsTurnsItsPartsAndTilesByLength()
	{
		Renderer renderer = new GameObject("renderer").AddComponent<Renderer>();
		Transform follow = new GameObject("follow").transform;
		follow.position = new Vector3(0f, 0f, 3f);
		Transform[] parts = new Transform[3];
		Rope rope = Make<Rope>("rope", r =>
		{
			for (int i = 0; i < parts.Length; i++)
			{
				parts[i] = new GameObject("part" + i).transform;
				parts[i].SetParent(r.transform);
			}
			// Part 0 stays at the origin and part 1 sits one unit above it, so part 0 should aim
			// straight up. Part 2 is handed to follow at (0, 0, 3).
			parts[1].position = new Vector3(0f, 1f, 0f);
			Set(r, "ropeParts", parts);
			Set(r, "ropeMaterial", renderer);
			Set(r, "diffuseTile", new Vector2(1f, 2f));
			Set(r, "autoFollow", new[] { new Rope.RopeAutoFollow { index = 2, followParent = follow } });
			r.refreshTileInUpdate = true;
		});
		// After one frame the rope object is inactive, part 2 is a child of follow, and the last
		// part has the same rotation as the one before it.
		Frames(1);
		Assert.False(rope.gameObject.activeSelf);
		Assert.Equal(follow, parts[2].parent);
		Near(Vector3.up, parts[0].forward);
		Assert.Equal(parts[1].rotation.eulerAngles, parts[2].rotation.eulerAngles);
		MaterialPropertyBlock block = new MaterialPropertyBlock();
		renderer.GetPropertyBlock(block);
		// The expected 6 equals the 3 units from part 0 to follow times the tile y of 2. After
		// part 0 moves to z -1 and follow to z 5, the same product gives 6 × 2 = 12.
		Assert.Equal(6f, block.GetVector("_Diffuse_ST").y, 3);
		// Setting a position reactivates the rope object.
		rope.SetPosition(0, new Vector3(0f, 0f, -1f));
		Assert.True(rope.gameObject.activeSelf);
		follow.position = new Vector3(0f, 0f, 5f);
		Frames(1);
		renderer.GetPropertyBlock(block);
		Assert.Equal(12f, block.GetVector("_Diffuse_ST").y, 3);
		// This overload places part 1 relative to follow: (0, 0, 5) plus (0, 2, 0).
		rope.SetPosition(1, follow, new Vector3(0f, 2f, 0f));
		Near(new Vector3(0f, 2f, 5f), parts[1].position);
		rope.ResetParent();
		Assert.All(parts, p => Assert.Equal(rope.transform, p.parent));
		// With per-frame tiling off, the rope disables its own component after the next frame.
		rope.refreshTileInUpdate = false;
		Frames(1);
		Assert.False(rope.enabled);
	}

	[Fact]
	public void CoconutHangsUntilDropped()
	{
		Transform tree = new GameObject("tree").transform;
		PickupItem pickup = null;
		Coconut coconut = Make<Coconut>("coconut", c =>
		{
			c.gameObject.AddComponent<Rigidbody>();
			pickup = c.gameObject.AddComponent<PickupItem>();
			pickup.canBePickedUp = false;
			// The coconut starts under the tree at local (1, 0, 1) and cannot be picked up while
			// it hangs.
			c.transform.localPosition = new Vector3(1f, 0f, 1f);
		}, tree);
		Frames(5);
		// Only the local height changes while it hangs; x and z stay at 1.
		Near(new Vector3(1f, 2.7f, 1f), coconut.transform.localPosition);
		Assert.False(pickup.canBePickedUp);
		// Dropping makes it pickable, and within five more frames it falls below its hanging
		// height.
		coconut.DropFromTree();
		Assert.True(pickup.canBePickedUp);
		Frames(5);
		Assert.True(coconut.transform.localPosition.y < 2.5f);
	}

	[Fact]
	public void ParticleSystemHiderReturnsItsObjectAfterTheLifetime()
	{
		ParticleSystemHider hider = Make<ParticleSystemHider>("particles", h =>
		{
			ParticleSystem.MainModule main = h.gameObject.AddComponent<ParticleSystem>().main;
			// With a two second lifetime the object is still shown at 21 frames (2.1 s) and hidden
			// by 23 frames (2.3 s).
			main.startLifetime = 2f;
			h.hideAfterLifeTime = true;
		});
		Frames(21);
		Assert.True(hider.gameObject.activeSelf);
		Frames(2);
		Assert.False(hider.gameObject.activeSelf);
	}

	[Fact]
	public void ParticleCollisionsPlayTheirSounds()
	{
		ParticleCollisionHandler handler = Make<ParticleCollisionHandler>("handler", h => Set(h, "eventref_collide", "event:/splash"));
		GameObject other = new GameObject("other");
		// Without a particle system assigned, the handler only writes a console message.
		Assert.Contains("Particle system is not assigned", Output(() => handler.gameObject.SendMessage("OnParticleCollision", other)));
		handler.particleSystem = handler.gameObject.AddComponent<ParticleSystem>();
		handler.particleSystem.collisionEvents.Add(new ParticleCollisionEvent { intersection = new Vector3(1f, 0f, 0f) });
		handler.particleSystem.collisionEvents.Add(new ParticleCollisionEvent { intersection = new Vector3(2f, 0f, 0f) });
		// Each recorded collision event plays the collide sound at its own intersection point, in
		// order.
		handler.gameObject.SendMessage("OnParticleCollision", other);
		Assert.Equal(new[] { ("event:/splash", new Vector3(1f, 0f, 0f)), ("event:/splash", new Vector3(2f, 0f, 0f)) }, RuntimeManager.played);

		RuntimeManager.played.Clear();
		ParticleSystem outSystem = new GameObject("out").AddComponent<ParticleSystem>();
		outSystem.transform.position = new Vector3(0f, 5f, 0f);
		ParticleCollisionReciever reciever = Make<ParticleCollisionReciever>("reciever", r =>
		{
			r.outParticleSystem = outSystem;
			Set(r, "eventRef_emit", "event:/emit");
		});
		reciever.gameObject.SendMessage("OnParticleCollision", other);
		// Nothing is emitted after 0.4 s. By 0.6 s one particle has been emitted, and the emit
		// sound plays at the out system's position (0, 5, 0).
		Frames(4);
		Assert.Equal(0, outSystem.emitted);
		Frames(2);
		Assert.Equal(1, outSystem.emitted);
		Assert.Equal(("event:/emit", new Vector3(0f, 5f, 0f)), Assert.Single(RuntimeManager.played));
	}

	[Fact]
	public void OnCollisionPlaySoundKeepsItsCooldown()
	{
		OnCollisionPlaySound sound = Make<OnCollisionPlaySound>("hull", s =>
		{
			Set(s, "eventRef_sound", "event:/bump");
			s.cooldown = true;
		});
		sound.gameObject.SendMessage("OnCollisionEnter", new Collision());
		// Two hits in the same frame give a single sound because of the cooldown; 1.1 s later a
		// third hit plays again.
		sound.gameObject.SendMessage("OnCollisionEnter", new Collision());
		Assert.Single(RuntimeManager.played);
		Frames(11);
		sound.gameObject.SendMessage("OnCollisionEnter", new Collision());
		Assert.Equal(2, RuntimeManager.played.Count);
		Frames(10);
		sound.active = false;
		// With active cleared, the next hit adds no sound.
		sound.gameObject.SendMessage("OnCollisionEnter", new Collision());
		Assert.Equal(2, RuntimeManager.played.Count);
	}

	[Fact]
	public void RotationDeltaStartsAndStopsTheEmitter()
	{
		StudioEventEmitter emitter = null;
		MeasureRotationDelta_Sound sound = Make<MeasureRotationDelta_Sound>("wheel", s =>
		{
			emitter = s.gameObject.AddComponent<StudioEventEmitter>();
			Set(s, "emitter_rotate", emitter);
			Set(s, "yRotation", true);
			Set(s, "emitterParameter", "speed");
		});
		// A 9 degree turn in one 0.1 s frame does not start the emitter, while a 36 degree turn
		// the other way does, with the speed parameter between 0.01 and 0.2. A following frame
		// with no turn stops it again.
		sound.transform.Rotate(Vector3.up, 9f);
		Frames(1);
		Assert.False(emitter.IsPlaying());
		sound.transform.Rotate(Vector3.up, -36f);
		Frames(1);
		Assert.True(emitter.IsPlaying());
		Assert.InRange(emitter.GetParameter("speed"), 0.01f, 0.2f);
		Frames(1);
		Assert.False(emitter.IsPlaying());
	}
}
