/// <summary>
/// The kinds of traffic vehicle.
/// </summary>
public enum TrafficType
{
    Car,
    Bus,
    Truck
}
