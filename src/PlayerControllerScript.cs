/*
 * Each frame, stores each player's most recent key press as a string and sets that player's
 * Rigidbody2D velocity to one of four diagonal vectors, or to zero after a release. Player 1 uses
 * W, A, S and D, player 2 the arrow keys, and both halves follow the same steps.
 */
using UnityEngine;

public class PlayerControllerScript : MonoBehaviour {

	public Transform player1;
	string p1KeyPressed;


	string p2KeyPressed;
	public Transform player2;


	float step = 5;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		//PLAYER 1
		if (Input.GetKeyDown("w")) {
			// The checks run in this order, so when several keys go down in the same frame the
			// later one wins, and a new press replaces a key that is still held.
			p1KeyPressed = ("w");
		}
		
		if (Input.GetKeyUp("w")) {
			// Releasing any key clears the state even while another key is held, so the player
			// stops until a key is pressed again.
			p1KeyPressed = (string.Empty);
		}
		
		if (Input.GetKeyDown("s")) {
			p1KeyPressed = ("s");
		}
		
		if (Input.GetKeyUp("s")) {
			p1KeyPressed = (string.Empty);
		}
		
		if (Input.GetKeyDown("a")) {
			p1KeyPressed = ("a");
		}
		
		if (Input.GetKeyUp("a")) {
			p1KeyPressed = (string.Empty);
		}
		
		if (Input.GetKeyDown("d")) {
			p1KeyPressed = ("d");
		}
		
		if (Input.GetKeyUp("d")) {
			p1KeyPressed = (string.Empty);
		}
		
		
		if (p1KeyPressed == "w") {
			// Movement is diagonal: w is (20, 12), right and up; s is its exact reverse; a goes
			// left and up; d goes right and down.
			player1.rigidbody2D.velocity = new Vector2 (20, 12);
		}
		
		if (p1KeyPressed == "s") {
			player1.rigidbody2D.velocity = new Vector2 (-20, -12);
		}
		
		if (p1KeyPressed == "a") {
			player1.rigidbody2D.velocity = new Vector2 (-20, 12);
		}
		
		if (p1KeyPressed == "d") {
			player1.rigidbody2D.velocity = new Vector2 (20, -12 );
		}
		
		// Until the first key release the field is null rather than empty, so this branch does not
		// run and the velocity is left as physics sets it.
		if (p1KeyPressed == string.Empty) {
			player1.rigidbody2D.velocity = new Vector2 (0, 0);
		}
		
		
		
		
		
		
		//Player 2
		if (Input.GetKeyDown(KeyCode.UpArrow)) {
			p2KeyPressed = ("up");
		}
		
		if (Input.GetKeyUp(KeyCode.UpArrow)) {
			p2KeyPressed = (string.Empty);
		}
		
		if (Input.GetKeyDown(KeyCode.DownArrow)) {
			p2KeyPressed = ("down");
		}
		
		if (Input.GetKeyUp(KeyCode.DownArrow)) {
			p2KeyPressed = (string.Empty);
		}
		
		if (Input.GetKeyDown(KeyCode.LeftArrow)) {
			p2KeyPressed = ("left");
		}
		
		if (Input.GetKeyUp(KeyCode.LeftArrow)) {
			p2KeyPressed = (string.Empty);
		}
		
		if (Input.GetKeyDown(KeyCode.RightArrow)) {
			p2KeyPressed = ("right");
		}
		
		if (Input.GetKeyUp(KeyCode.RightArrow)) {
			p2KeyPressed = (string.Empty);
		}
		
		
		if (p2KeyPressed == "up") {
			player2.rigidbody2D.velocity = new Vector2 (20, 12);
		}
		
		if (p2KeyPressed == "down") {
			player2.rigidbody2D.velocity = new Vector2 (-20, -12);
		}
		
		if (p2KeyPressed == "left") {
			player2.rigidbody2D.velocity = new Vector2 (-20, 12);
		}
		
		if (p2KeyPressed == "right") {
			player2.rigidbody2D.velocity = new Vector2 (20, -12 );
		}
		
		if (p2KeyPressed == string.Empty) {
			player2.rigidbody2D.velocity = new Vector2 (0, 0);
		}
		
		
	}
	
	void FixedUpdate () {
		
		
		
	}
}
