/*
 * Registers a builder for each of the two scenes; LoadScene clears the scene's objects and then
 * calls the builder. The game scene wires the player camera, the vending machine, the leg, three
 * staff members, GameMode, the game-over canvas and the debug text into each other's fields.
 * Objects made with new GameObject(true) are prefabs kept outside the scene, so FindObjectOfType
 * and the player loop ignore them until Instantiate copies them in.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The game's scenes, built in code as the editor would have saved them
public static class Scenes
{
    public static void Register()
    {
        // The menu script's StartMenu is a separate active object, which the menu hides when it
        // plays.
        SceneManager.AddScene("StartMenu", () => new GameObject().AddComponent<StartMenuScript>().StartMenu = new GameObject());
        SceneManager.AddScene("Vend-etta", BuildGame);
    }

    static void BuildGame()
    {
        GameObject player = new GameObject();
        player.AddComponent<Camera>();
        VendingMachine vending = Place(0f, 0f, 5f).AddComponent<VendingMachine>();
        // The camera stub maps the screen centre to a ray straight along +z, towards this sphere
        // of radius 1 at z = 5.
        vending.gameObject.AddComponent<SphereCollider>().radius = 1f;

        Leg leg = Place(0f, -1f, 2f).AddComponent<Leg>();
        leg.gameObject.AddComponent<Renderer>().enabled = false;
        leg.ThrowTarget = Place(0f, 0f, 10f);
        // The thrown leg is a prefab, so no Rigidbody is in the scene until a throw copies it in.
        leg.ThrowableLeg = new GameObject(true);
        leg.ThrowableLeg.AddComponent<Rigidbody>();
        leg.VendingMachine = vending;
        leg.Player = player;

        PeopleController people = new GameObject().AddComponent<PeopleController>();
        people.people = new List<Staff>();
        foreach (float leanAngle in new[] { 0.3f, -0.3f, 0.25f })
        {
            Staff staff = new GameObject().AddComponent<Staff>();
            // The quaternion is stored as given, and the tests read its z as that staff member's
            // lean angle, one of them negative.
            staff.transform.rotation = new Quaternion(0f, 0f, leanAngle, 1f);
            people.people.Add(staff);
        }

        GameMode gameMode = new GameObject().AddComponent<GameMode>();
        gameMode.player = player.AddComponent<Player>();
        gameMode.people = people;
        gameMode.vending = vending;
        gameMode.leg = leg;
        // The canvas is a prefab, so GameOver stays out of the scene until the canvas is
        // instantiated.
        GameObject canvas = new GameObject(true);
        gameMode.gameOver = canvas.AddComponent<Canvas>();
        GameOver gameOver = canvas.AddComponent<GameOver>();
        gameOver.pauseMenu = new GameObject(true);
        // The pause menu starts hidden.
        gameOver.pauseMenu.SetActive(false);
        gameOver.Score = new GameObject(true).AddComponent<Text>();

        UI_Debug debug = new GameObject().AddComponent<UI_Debug>();
        debug.itemText = new GameObject().AddComponent<Text>();
        debug.fontBig = 40;
    }

    static GameObject Place(float x, float y, float z)
    {
        GameObject gameObject = new GameObject();
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }
}
