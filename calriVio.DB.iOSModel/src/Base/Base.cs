/*
 * The namespace the table models import. None of them derives from a type of it or names one, so
 * it declares no type; it stands here so that their using directive resolves.
 */
namespace calriVio.DB.iOSModel.Base
{
}
