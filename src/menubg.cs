using UnityEngine;

// The background behind the level picker; it draws as the main menu's does.
public class menubg : mainmenubg {
}
