/*
 * Forwards each collision on this object to the game's handler.
 */
using UnityEngine;

public class Ship : MonoBehaviour
{
	public Game game;
	
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	void OnCollisionEnter(Collision collision)
	{
		game.HandleShipCollision(collision);
	}
}
