/*
 * Licence text and limit date; the date defaults to thirty days ahead.
 */
using RSLink.SQLBK;
using System;

namespace _001_SQLBK
{
    public class Activation
    {
        public string Licence { get; set; } = string.Empty;
        public DateTime LimitDate { get; set; } = DateTime.Now.AddDays(30);
    }
}
