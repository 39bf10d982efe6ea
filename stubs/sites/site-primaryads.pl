# PrimaryAds US (www.primaryads.com, aff.primaryads.com): login form, login answer, Manage Sub IDs page and
# the sub-id table of the day asked for. The affiliate id (the user) travels in the URLs, as the site's own does.
our %site;
$site{'www.primaryads.com'} = sub {
    return (200, '<html><body><form name="aspnetForm" method="post" action="login.aspx">'
        . '<input type="hidden" name="__VIEWSTATE" value="vs1"><input type="text" name="IDNum">'
        . '<input type="password" name="Password"><input type="submit" value="Log In"></form></body></html>');
};
$site{'aff.primaryads.com'} = sub {
    my ($req) = @_;
    my $p = $req->{param};
    my $path = $req->{url}->path;
    if ($path eq '/AffiliateAdmin.asp') {
        return (200, '<p>Login failed. Please log in to update your information or check your stats.</p>')
            unless password_ok('primaryads', $p->{IDNum}, $p->{Password});
        return (200, qq(<table><tr><td onclick="window.location='http://aff.primaryads.com/subids.asp?u=$p->{IDNum}'">Manage Sub IDs</td></tr></table>));
    }
    if ($path eq '/subids.asp') {
        return (200, qq(<h2>Sub ID Report</h2><form action="subidreport.asp" method="get">)
            . qq(<input type="hidden" name="id" value="$p->{u}"></form>));
    }
    if ($path eq '/subidreport.asp') {
        my $account = account('primaryads', $p->{id}) or return (200, 'Unknown affiliate');
        my $table = '<table><tr class="KBStatTotals"><td>Sub ID</td></tr>';
        for my $row (rows($account, ymd(@$p{qw(start_year start_month start_day)}))) {
            my ($name, $clicks, $amount) = @$row;
            $table .= "<tr><td>1</td><td>$name</td><td>0</td><td>0</td><td>0</td><td>$clicks</td>"
                . "<td>0</td><td>0</td><td>0</td><td>\$$amount</td></tr>";
        }
        return (200, "$table</table>");
    }
    return (404, 'not found');
};
1;
