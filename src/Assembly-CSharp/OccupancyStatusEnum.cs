public enum OccupancyStatusEnum
{
    WITHOUT_CHARACTER,
    WITH_CHARACTER
}
