using UnityEngine;

public class Block : MonoBehaviour
{
	public DPS dpsType;

	[SerializeField]
	private int maxHealth = 100;

	private int health;

	public int MaxHealth => maxHealth;

	private void Awake()
	{
		health = maxHealth;
	}

	public void SetHealth(int health)
	{
		this.health = Mathf.Clamp(health, 0, maxHealth);
	}
}
