/*
 * Lets the player turn a transform about one local axis by holding Rotate and dragging the mouse,
 * kept in step across the network. The host applies each change itself and broadcasts the
 * resulting Euler angles; a client sends only the delta to the host, which applies and
 * rebroadcasts, and clients then apply those angles through SetRotation. currentRotation holds the
 * angle on the chosen axis, and the local position saved in Awake is restored after each change
 * when forceSetPosition is set.
 */
using Steamworks;
using System;
using UnityEngine;

public class RotationComponent : MonoBehaviour, IRaycastable
{
	public int displayTextIndex;
	[SerializeField]
	private float currentRotation;
	public Transform rotationTransform;
	public bool invertRotation;
	public bool invertRotationBasedOnCamera;
	public Axis rotationAxis;
	public bool isRotatable = true;
	[SerializeField]
	private bool forceSetPosition = true;
	/// <summary>
	/// Its ObjectIndex addresses every rotation message this component sends.
	/// </summary>
	public MonoBehaviour_ID_Network targetTrackedNetworkID;
	public bool clampRotation;
	public float minRotation;
	public float maxRotation;
	protected Raft_Network network;
	protected Network_Player localPlayer;
	private Vector3 startPosition;
	private CanvasHelper canvas;

	public float CurrentRotation
	{
		get
		{
			return this.currentRotation;
		}
	}

	private void Awake()
	{
		this.currentRotation = this.GetRotationFromAxis();
		// Saved before any rotation so ForceResetPosition can put the transform back here after
		// each change.
		this.startPosition = this.rotationTransform.localPosition;
	}

	private void Start()
	{
		this.network = ComponentManager<Raft_Network>.Value;
		this.localPlayer = ComponentManager<Network_Player>.Value;
		this.canvas = ComponentManager<CanvasHelper>.Value;
	}

	public void OnIsRayed()
	{
		if (!this.isRotatable)
		{
			return;
		}
		if (this.canvas == null)
		{
			this.canvas = ComponentManager<CanvasHelper>.Value;
		}
		if (this.canvas != null)
		{
			this.canvas.displayTextManager.ShowText(Helper.GetTerm("Game/RotateSmooth2", false), MyInput.Keybinds["Rotate"].MainKey, this.displayTextIndex, 0, false);
		}
		if (this.localPlayer == null)
		{
			this.localPlayer = ComponentManager<Network_Player>.Value;
		}
		if (this.localPlayer != null)
		{
			// Mouse look is off while Rotate is held, so horizontal mouse motion turns the object
			// instead of the camera; OnRayExit turns it back on if the ray leaves with the key
			// still down.
			if (MyInput.GetButtonDown("Rotate"))
			{
				this.localPlayer.PlayerScript.SetMouseLookScripts(false);
			}
			if (MyInput.GetButtonUp("Rotate"))
			{
				this.localPlayer.PlayerScript.SetMouseLookScripts(true);
			}
		}
		if (MyInput.GetButton("Rotate"))
		{
			// Mouse X is used directly as this frame's delta in degrees.
			float axis = Input.GetAxis("Mouse X");
			// For X and Z axes the sign flips when the camera sits on the negative side of that
			// local axis, e.g. a camera at local x -0.3 turns a delta of 2 into -2; invertRotation
			// is ignored then, but still applies for Y axes.
			if (this.invertRotationBasedOnCamera && this.rotationAxis != Axis.Y && this.rotationAxis != Axis.NY)
			{
				Vector3 vector = this.rotationTransform.InverseTransformPoint(this.localPlayer.CameraTransform.position);
				if (this.rotationAxis == Axis.X || this.rotationAxis == Axis.NX)
				{
					if (vector.x < 0f)
					{
						axis *= -1f;
					}
				}
				else if ((this.rotationAxis == Axis.Z || this.rotationAxis == Axis.NZ) && vector.z < 0f)
				{
					axis *= -1f;
				}
			}
			else if (this.invertRotation)
			{
				axis = -axis;
			}
			this.RotateNetworked(axis);
		}
	}

	public void OnRayEnter()
	{
	}

	public void OnRayExit()
	{
		if (this.localPlayer != null && this.localPlayer.PlayerScript != null)
		{
			this.localPlayer.PlayerScript.SetMouseLookScripts(true);
		}
		if (this.canvas != null && this.canvas.displayTextManager != null)
		{
			this.canvas.displayTextManager.HideDisplayTexts();
		}
	}

	public float GetRotationFromAxis(Axis axis)
	{
		switch (axis)
		{
		case Axis.X:
		case Axis.NX:
			return this.rotationTransform.localEulerAngles.x;
		case Axis.Y:
		case Axis.NY:
			return this.rotationTransform.localEulerAngles.y;
		case Axis.Z:
		case Axis.NZ:
			return this.rotationTransform.localEulerAngles.z;
		default:
			return 0f;
		}
	}

	/// <summary>
	/// Changes only the chosen component and keeps the other two, unlike Rotate, which zeroes them.
	/// </summary>
	public void SetRotation(float rotation)
	{
		Vector3 localEulerAngles = this.rotationTransform.localEulerAngles;
		switch (this.rotationAxis)
		{
		case Axis.X:
		case Axis.NX:
			localEulerAngles.x = rotation;
			break;
		case Axis.Y:
		case Axis.NY:
			localEulerAngles.y = rotation;
			break;
		case Axis.Z:
		case Axis.NZ:
			localEulerAngles.z = rotation;
			break;
		}
		this.rotationTransform.localEulerAngles = localEulerAngles;
		this.currentRotation = rotation;
		if (this.forceSetPosition)
		{
			this.ForceResetPosition();
		}
	}

	public void SetRotation(Vector3 euler)
	{
		this.rotationTransform.localEulerAngles = euler;
		// Read back from the transform, so currentRotation ends in Unity's 0–360 range rather than
		// an accumulated value such as 370.
		this.currentRotation = this.GetRotationFromAxis(this.rotationAxis);
		if (this.forceSetPosition)
		{
			this.ForceResetPosition();
		}
	}

	private void ForceResetPosition()
	{
		this.rotationTransform.localPosition = this.startPosition;
	}

    protected void RotateNetworked(float degree)
    {
		// Zero deltas return early, so frames without mouse motion send nothing.
		if (degree == 0f)
		{
			return;
		}
		if (Raft_Network.IsHost)
		{
			// The host applies first so the broadcast carries the new angles, cut to hundredths by
			// the message.
			Rotate(degree);
			Message_RotationComponentSetRotation setRotationMessage = new Message_RotationComponentSetRotation(Messages.RotationComponentSetRotation, network.NetworkIDManager, targetTrackedNetworkID.ObjectIndex, rotationTransform.localEulerAngles);
			network.RPC(setRotationMessage, Target.Other, EP2PSend.k_EP2PSendReliable, NetworkChannel.Channel_Game);
			return;
		}
		// A client does not rotate locally; it sends the delta, kept to four decimals, and waits
		// for the host's broadcast.
		Message_RotationComponentRotate rotateMessage = new Message_RotationComponentRotate(Messages.RotationComponentRotate, network.NetworkIDManager, targetTrackedNetworkID.ObjectIndex, degree);
		network.SendP2P(network.HostID, rotateMessage, EP2PSend.k_EP2PSendReliable, NetworkChannel.Channel_Game);
	}

    protected void Rotate(float degree)
    {
		currentRotation += degree;
		if (this.clampRotation)
		{
			// Example: min 0, max 90, current 85 and a delta of 10 gives 90.
			this.currentRotation = Mathf.Clamp(this.currentRotation, this.minRotation, this.maxRotation);
		}
		// Rebuilds the Euler angles from the one stored angle, so the other two components are
		// zeroed; the negative axis variants turn the same component as the positive ones.
		switch (rotationAxis)
		{
			case Axis.X:
			case Axis.NX:
				this.rotationTransform.localEulerAngles = new Vector3(this.currentRotation, 0, 0);
				break;
			case Axis.Y:
			case Axis.NY:
				this.rotationTransform.localEulerAngles = new Vector3(0, this.currentRotation, 0);
				break;
			case Axis.Z:
			case Axis.NZ:
				this.rotationTransform.localEulerAngles = new Vector3(0, 0, this.currentRotation);
				break;
		}
		if (this.forceSetPosition)
		{
			this.ForceResetPosition();
		}
	}

    private float GetRotationFromAxis()
    {
        switch (this.rotationAxis)
        {
        case Axis.X:
        case Axis.NX:
            return this.rotationTransform.localEulerAngles.x;
        case Axis.Y:
        case Axis.NY:
            return this.rotationTransform.localEulerAngles.y;
        case Axis.Z:
        case Axis.NZ:
            return this.rotationTransform.localEulerAngles.z;
        default:
            return 0f;
       }
    }
    public static float Clamp0360(float eulerAngles)
    {
        // Example: 370 gives 370 - 2*360 = -350, then 10; -30 gives -30, then 330; 360 gives 0.
        float result = eulerAngles - Mathf.CeilToInt(eulerAngles / 360f) * 360f;
        if (result < 0) {
            result += 360;
        }
        return result;
    }

    /// <summary>
    /// Returns false on every path. Rotate messages act only on the host and SetRotation messages
    /// only on clients; any other type passes through untouched.
    /// </summary>
    public virtual bool Deserialize(Message_NetworkBehaviour msg, CSteamID remoteID)
    {
		Messages type = msg.Type;
		if (type != Messages.RotationComponentRotate)
		{
			if (type == Messages.RotationComponentSetRotation)
			{
				if (!Raft_Network.IsHost)
				{
					Message_RotationComponentSetRotation setRotationMessage = msg as Message_RotationComponentSetRotation;
					if (setRotationMessage != null)
					{
						SetRotation(setRotationMessage.Euler);
					}
				}
				else
				{
					Debug.Log("Host should not recieve set rotation message");
				}
			}
		}
        else
        {
			Message_RotationComponentRotate rotateMessage = msg as Message_RotationComponentRotate;
            if (rotateMessage != null) {

				if (Raft_Network.IsHost)
				{
					Rotate(rotateMessage.Rotation);
					Message_RotationComponentSetRotation setRotationMessage = new Message_RotationComponentSetRotation(Messages.RotationComponentSetRotation, network.NetworkIDManager, targetTrackedNetworkID.ObjectIndex, rotationTransform.localEulerAngles);
					network.RPC(setRotationMessage, Target.Other, EP2PSend.k_EP2PSendReliable, NetworkChannel.Channel_Game);
					return false;
				}
				else
				{
					Debug.Log("client should not recieve rotation message");
				}
			}
			else
			{
				Debug.Log("Rotation message became null");
			}
		}
		return false;
	}
    /// <summary>
    /// Wraps this component in its save-data record.
    /// </summary>
    public RGD_RotationComponent GetSaveData()
    {
        return new RGD_RotationComponent(this);
    }
}
