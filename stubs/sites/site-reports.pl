# reports.example: the NetworkReport account server (sign-in check, account edit, update status and files).
our ($data, %site);
$site{'reports.example'} = sub {
    my ($req) = @_;
    my $p = $req->{param};
    my $path = $req->{url}->path;
    my $accounts = $data->{accounts} ||= {};
    if ($path eq '/desktop_scripts/user_net.php') {
        my $account = $accounts->{ $p->{uname} // '' };
        return (200, $account && $account->{pass} eq ($p->{pass} // '') ? 'OK' : 'Failed');
    }
    if ($path eq '/desktop_scripts/edituser.php') {
        my $account = $accounts->{ $p->{user} // '' } or return (200, 'Failed');
        $account->{$_} = $p->{$_} // '' for qw(name pass email);
        return (200, 'Account updated');
    }
    return (200, $data->{version} // '') if $path eq '/desktop_scripts/update_status.php';
    if ($path eq '/list_file.php') {
        my @files = @{ $data->{updates} || [] };
        return (200, @files ? join('', map { "$_<br>" } @files) : 'No Updates');
    }
    return (200, 'reports.example') if $path eq '/';
    return (404, 'not found');
};
1;
