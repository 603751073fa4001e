/*
 * Generic contract for a store of named tables whose records are strings under a TKey id, with
 * lifecycle calls (Init with a path, Open, Close), transaction brackets, and per-table create,
 * query, write and delete operations.
 */
using System.Collections.Generic;

namespace DataService.Internal {
	public interface IDataConnection<TKey> {
		void Init(string path);
		void Open();
		void Close();
		void BeginTransaction();
		void EndTransaction();
		void CreateTableIfNotExist(string table);
		void DropTableIfExist(string table);
		bool IsExist(string table, TKey id);
		void Insert(string table, TKey id, string value);
		void Update(string table, TKey id, string value);
		string Get(string table, TKey id);
		string GetOne(string table);
		Dictionary<TKey, string> GetAll(string table);
		void Delete(string table, TKey id);
		List<string> GetListTable();
		void Key(string key);
	}
}
