public static class RaftVelocityManager
{
	// The summed strength of the raft's running motors.
	public static float motorStrength;
}
