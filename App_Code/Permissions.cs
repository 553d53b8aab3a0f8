// Stand-in for the project's lost permission-id enums (ids as in the Permissions table: view, add, edit, delete of one screen).
public enum PermissionEnum : short
{
    SystemUsersView = 2,
    SystemUsersAdd = 3,
    SystemUsersEdit = 4,
    SystemUsersDelete = 5
}

public enum PermissionsEnum : short
{
    SetupEmployeeMultiShiftView = 54,
    SetupEmployeeMultiShiftAdd = 55,
    SetupEmployeeMultiShiftEdit = 56,
    SetupEmployeeMultiShiftDelete = 57
}

public static class Permissions
{
    public enum System
    {
        Brands = 9,
        Brand_AddorSave = 10,
        Brand_Edit = 11,
        Brand_Delete = 12
    }
}
