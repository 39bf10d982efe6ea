# Test-only: loaded through PERL5OPT, it makes the report scripts' sleep between days return at once.
package NoSleep;
BEGIN { *CORE::GLOBAL::sleep = sub { 0 } }
1;
