/// <summary>
/// Phases of the peek cycle PeopleController steps each chosen staff member through.
/// </summary>
enum PeakingStates
{
    WAIT,
    LEAN_OUT,
    LEAN_IN
}
