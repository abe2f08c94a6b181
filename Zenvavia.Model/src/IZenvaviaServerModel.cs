/*
 * Declares two settable flags, ServerNew and ServerUpdate, that implementing models expose.
 */
namespace Zenvavia.Model{
	public interface IZenvaviaServerModel{
		bool ServerNew{ get; set; }
		bool ServerUpdate{ get; set; }
	}
}
