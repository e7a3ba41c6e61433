/*
 * Keeps one shared SQLite connection to a database file in the LocalApplicationData folder, along
 * with the UserInfo table stored there.
 */
using System;
using System.IO;
using GarleRo.ShoppingCart.Models;
using SQLite;

namespace GarleRo.ShoppingCart.BackupServices
{
    /// <summary>The app's local store, in the LocalApplicationData folder.</summary>
    public class SQLiteDatabase
    {
        public static SQLiteDatabase Shared { get; } = new SQLiteDatabase();

        SQLiteConnection connection;

        /// <summary>
        /// Stays false until Init has run.
        /// </summary>
        public bool Initialized => connection != null;

        public void Init()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "splash.db3");
            connection = new SQLiteConnection(path);
            // sqlite-net's CreateTable leaves an existing table and its rows in place.
            connection.CreateTable<UserInfo>();
        }

        public UserInfo GetUserInfo()
        {
            // Needs Init first. Returns null when the table has no rows.
            return connection.Table<UserInfo>().FirstOrDefault();
        }
    }
}
