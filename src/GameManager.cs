/*
 * Holds two flags shared between scripts in one lazily created instance; the private constructor
 * leaves Instance as its only source.
 */
using UnityEngine;

public class GameManager 
{
    private static GameManager instance;
    
    public bool check;
    public bool maskIsActive;

    private GameManager() { }
    
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
                instance = new GameManager();

            return instance;
        }
    }

    
}
