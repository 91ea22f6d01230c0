using System;
using System.Linq;
using UnityEngine;

//Flies the helicopter from a flight plan on standard input, a leg a line: seconds leftX leftY rightX rightY.
Heli heli = Scene.Build();
string line;
while ((line = Console.ReadLine()) != null)
{
    float[] leg = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).ToArray();
    if (leg.Length == 0) continue;
    Scene.Fly(leg[0], leg[1], leg[2], leg[3], leg[4]);
    Vector3 p = heli.transform.position, a = heli.transform.eulerAngles;
    Console.WriteLine($"t={Time.time:F2} position=({p.x:F2}, {p.y:F2}, {p.z:F2}) angles=({a.x:F2}, {a.y:F2}, {a.z:F2}) rotorSpeed={heli.rotorSpeed:F4} volume={heli.audio.volume:F2}");
}
