/*
 * Groups four worker fields in a mutable struct, so copies are independent values.
 */
using System;

namespace TM.Admin.Forms.Worker
{
  public struct DuplcateWorker
  {
    public string firstname;
    public string surname;
    public string sitename;
    public DateTime dob;
  }
}
