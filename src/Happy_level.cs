/*
 * Drives a level-select menu. Start unlocks entries up to the saved glob_level, and each L button
 * stores a zero-based Level index in PlayerPrefs before loading LoadingScene. Paging works through
 * two flags, nextb and prevb, which Update turns into sliding the panel at 1500 units per second.
 * The Next and back buttons, or a mostly horizontal swipe, start coroutines that set those flags
 * over timed waits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Runtime;

using System;

public class Happy_level : MonoBehaviour {
	public GameObject panal;
	public GameObject hideimg;
	/// <summary>
	/// Lock overlays in level order; Start hides the first glob_level of them, so the array must
	/// hold at least that many entries or indexing throws.
	/// </summary>
	public GameObject[] lck;
	public AudioClip button_sound;
	/// <summary>
	/// Start point of a swipe, set on touch Began or mouse down and kept until the matching
	/// release.
	/// </summary>
	private Vector2 Fst_touch;
	private Vector2 Scd_touch;
	private Vector2 current_swip;
	int counter = 50;
	/// <summary>
	/// While nextb is true Update slides the panel left, and while prevb is true it slides right;
	/// the coroutines set and clear these flags.
	/// </summary>
	public bool nextb, prevb;
	int pref;
	Gamemanager GM;

	void Start () {
		panal.SetActive(true);

		hideimg.SetActive(false);
		pref= PlayerPrefs.GetInt ("glob_level");
		GM = FindObjectOfType (typeof(Gamemanager)) as Gamemanager;

		print (""+pref);
		// With glob_level 3, lck[0] to lck[2] are hidden, which unlocks the first three levels.
		for(int i=0;i<pref;i++){
			lck[i].SetActive (false);
		}
		
		print ("start happy level");
	}
	void Update () {
		if (nextb) {
			print ("ssss");
			// The movement is scaled by deltaTime, so distance follows elapsed game time and the
			// time scale rather than the frame count.
			panal.transform.Translate (Vector3.left * 1500 * Time.deltaTime);
		}
		if (prevb) {
			panal.transform.Translate (-Vector3.left * 1500 * Time.deltaTime);

		}
		Swip ();
	}
	public void L1(){
		GetComponent<AudioSource>().PlayOneShot(button_sound, 0.7F);
		if(PlayerPrefs.GetInt("glob_level")<=0){
		}
		// Level holds the zero-based index that the loading scene reads; L1 stores 0 and L10
		// stores 9.
		PlayerPrefs.SetInt ("Level", 0);
		SceneManager.LoadScene ("LoadingScene");
	}
	public void L2(){

		GetComponent<AudioSource>().PlayOneShot(button_sound, 0.7F);
		if(PlayerPrefs.GetInt("glob_level")<=1){
		}
		PlayerPrefs.SetInt ("Level" ,1);
		print("Level 2 button"+PlayerPrefs.GetInt("Level"));
		counter = 1;
		SceneManager.LoadScene ("LoadingScene");


	}
	public void L3(){

				if(PlayerPrefs.GetInt("glob_level")<=2){
				
			}
			PlayerPrefs.SetInt ("Level" , 2);
			GetComponent<AudioSource>().PlayOneShot(button_sound, 0.7F);
				print("Level 3 button"+PlayerPrefs.GetInt("Level"));
				counter = 2;
				SceneManager.LoadScene ("LoadingScene");
		
		
	}
	public void L4(){
		
		if(PlayerPrefs.GetInt("glob_level")<=3){
		
		}
		GetComponent<AudioSource>().PlayOneShot(button_sound, 0.7F);
		PlayerPrefs.SetInt ("Level" , 3);
		counter = 3;
		SceneManager.LoadScene ("LoadingScene");
		
		
	}
	
	public void L5(){
				if(PlayerPrefs.GetInt("glob_level")<=4){
				}
				GetComponent<AudioSource>().PlayOneShot(button_sound, 0.7F);
				PlayerPrefs.SetInt ("Level" , 4);
				counter =4;
				SceneManager.LoadScene ("LoadingScene");
		
		
	}
	
	public void L6(){
				if(PlayerPrefs.GetInt("glob_level")<=5){
				}
				PlayerPrefs.SetInt ("Level" , 5);
				SceneManager.LoadScene ("LoadingScene");
				GetComponent<AudioSource>().PlayOneShot(button_sound, 0.7F);
				counter= 5;
		
	}
	public void L7(){

				PlayerPrefs.SetInt ("Level" , 6);
				SceneManager.LoadScene ("LoadingScene");
				GetComponent<AudioSource>().PlayOneShot(button_sound, 0.7F);
				counter = 6;
		
		
	}
	public void L8(){
				if(PlayerPrefs.GetInt("glob_level")<=7){
				}
				GetComponent<AudioSource>().PlayOneShot(button_sound, 0.7F);
				PlayerPrefs.SetInt ("Level" , 7);
				SceneManager.LoadScene ("LoadingScene");
				counter=7;
		
		
	}
	public void L9(){
		
		
		GetComponent<AudioSource>().PlayOneShot(button_sound, 0.7F);
		PlayerPrefs.SetInt ("Level" , 8);
		SceneManager.LoadScene ("LoadingScene");
		counter =8;
		
		
	}
	
	public void L10(){
		
		GetComponent<AudioSource>().PlayOneShot(button_sound, 0.7F);
		PlayerPrefs.SetInt ("Level" , 9);
		SceneManager.LoadScene ("LoadingScene");
		counter = 9;
		
		
	}

	public void Next(){
		GetComponent<AudioSource>().PlayOneShot(button_sound, 0.7F);
		print ("mnext");	
		StartCoroutine(next());
	}
	public void back(){
		GetComponent<AudioSource>().PlayOneShot(button_sound, 0.7F);
		print ("prev");	
		StartCoroutine(back1());

	}

	/// <summary>
	/// Reads one swipe per release. The start-to-end vector is normalized; a leftward one pages
	/// forward and a rightward one pages back. For example, a drag from (400,300) to (100,350)
	/// gives (-300,50), which normalizes to about (-0.99,0.16), so Next runs.
	/// </summary>
	public void Swip(){
			if (Input.touches.Length > 0) {
				// Only the first touch counts. Began and Ended arrive in separate frames, so the
				// start is stored first and the swipe is judged later.
				Touch t = Input.GetTouch (0);
				if (t.phase == TouchPhase.Began) {
					Fst_touch = new Vector2 (t.position.x, t.position.y);
				}
			    
					if (t.phase == TouchPhase.Ended) {
					Scd_touch = new Vector2 (t.position.x, t.position.y);
				
						current_swip = new Vector3 (Scd_touch.x - Fst_touch.x, Scd_touch.y - Fst_touch.y);
						current_swip.Normalize ();
						// A normalized y strictly within ±0.5 means the swipe lies within 30
						// degrees of horizontal.
						if (current_swip.x < 0 && current_swip.y > -0.5f && current_swip.y < 0.5) {
							Next();
						print ("swip left swipe");
						}
						if (current_swip.x > 0 && current_swip.y > -0.5f && current_swip.y < 0.5) {
							back ();
						print ("swip right swipe");
						}
					}
				}
				
			
			// The mouse path lets swipes work in the editor. Devices also report touches as mouse
			// events, so it is skipped while a touch is reported.
			if (Input.touches.Length == 0 && Input.GetMouseButtonDown (0)) {
			Fst_touch = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			}
			if (Input.touches.Length == 0 && Input.GetMouseButtonUp (0)) {
				Scd_touch = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
				
					current_swip = new Vector3 (Scd_touch.x - Fst_touch.x, Scd_touch.y - Fst_touch.y);
					current_swip.Normalize ();
					if (current_swip.x < 0 && current_swip.y > -0.5f && current_swip.y < 0.5) {
						Next ();
						print ("swip left");
					}
					if (current_swip.x > 0 && current_swip.y > -0.5f && current_swip.y < 0.5) {
						back ();
						print ("swip right");
					}
				
			}
	}
	/// <summary>
	/// Slides the panel left for 0.8 s, about 1200 units, then nudges it back and forward again for
	/// a small bounce while hideimg covers the menu.
	/// </summary>
	private IEnumerator next(){

		print (nextb);
		hideimg.SetActive (true);
		nextb = true;
		print (nextb);
		print ("next co");
		yield return new WaitForSeconds (0.8f);
		nextb = false;
		prevb = true;
		// At a time scale of 0.5, each 0.1 s wait lasts 0.2 s of real time, and deltaTime is
		// halved, so each nudge covers about 150 units.
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds (0.1f);
		Time.timeScale = 1;
		prevb = false;
		nextb = true;
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds (0.1f);
		Time.timeScale = 1;
		nextb = false;
		hideimg.SetActive (false);
	}
	/// <summary>
	/// Mirrors next: slides right for 0.8 s, then nudges left and right again before hiding
	/// hideimg.
	/// </summary>
	private IEnumerator back1(){
	
		prevb = true;
		hideimg.SetActive (true);

		yield return new WaitForSeconds (0.8f);

		prevb = false;
		nextb = true;
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds (0.1f);
		Time.timeScale = 1;
		nextb = false;
		prevb = true;
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds (0.1f);
		Time.timeScale = 1;
		prevb = false;
		hideimg.SetActive (false);

		
	}
				
}
