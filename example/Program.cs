// The start: plays the game as the Unity player would, one command a line from standard input.
using System;

Reproductor reproductor = new Reproductor();
Console.WriteLine(reproductor.Pantalla());
string linea;
while ((linea = Console.ReadLine()) != null)
{
    if (linea.Trim() != "")
    {
        Console.WriteLine(reproductor.Orden(linea.Trim()));
    }
}
