/*
 * Declares a two-value enum whose members are CreateAnyway and Cancel.
 */
namespace TM.Admin.Forms.Worker
{
  public enum DuplicateWorkerResult { CreateAnyway, Cancel }
}
