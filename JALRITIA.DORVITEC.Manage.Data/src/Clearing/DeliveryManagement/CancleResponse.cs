using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
}
