// Starts one land-rescue level on the engine stand-in and plays it as a player would: Skip, the
// power slider to 1, then the stick forward into the drop zone.
using UnityEngine;

namespace RescueLevel
{
    static class Program
    {
        static void Main()
        {
            PlayerPrefs.DeleteAll();
            var scene = new RescueScene();
            scene.PowerUp();
            scene.PushStick(new Vector2(0, 250));
            for (int second = 1; second <= 30 && Application.loadedLevelName != "Game Over"; second++)
            {
                Host.Run(1);
                System.Console.WriteLine("t={0}s timer {1} rescued {2}", second, scene.Timer.timetext.text,
                    scene.Rescue.GetComponent<TextMesh>().text);
            }
            System.Console.WriteLine("level: " + Application.loadedLevelName);
            System.Console.WriteLine("GameOver: " + PlayerPrefs.GetString("GameOver"));
            System.Console.WriteLine("Earning: " + PlayerPrefs.GetInt("Earning"));
            System.Console.WriteLine("Time: " + PlayerPrefs.GetInt("Time"));
        }
    }
}
