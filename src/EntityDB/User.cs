/*
 * Maps a User row keyed by UserName. As a string key it is not database-generated, so each insert
 * must supply a distinct name. BOD is a nullable date column.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EntityDB
{
    public class User
    {
        [Key]
        public string UserName { get; set; }
        public string Password { get; set; }
        public string LicenseKey { get; set; }
        public string Active { get; set; }
        public string Admin { get; set; }
        public string Address { get; set; }
        public DateTime? BOD { get; set; }
        public string Country { get; set; }
        public string Description { get; set; }
        public string Mail { get; set; }
        public string Name { get; set; }
        public string Sex { get; set; }
        public string Tel { get; set; }
    }
}
