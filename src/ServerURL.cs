/*
 * Holds the base server address as a compile-time constant for callers.
 */
using UnityEngine;

public class ServerURL
{
    public const string server = "http://game-server.example:8080/";

}
